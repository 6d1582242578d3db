// Stand-in for Microsoft.Practices.EnterpriseLibrary.Validation (Enterprise Library Validation
// Application Block): only the validator attributes that MITEVEX.LANNERO.Domain puts on its
// properties. They record their rule; nothing in this tree runs a validation over them.
using System;

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    /// <summary>How a range bound applies.</summary>
    public enum RangeBoundaryType
    {
        Ignore,
        Inclusive,
        Exclusive
    }

    /// <summary>Base of the validator attributes: the message shown when the rule fails.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = true)]
    public abstract class ValidatorAttribute : Attribute
    {
        public string MessageTemplate { get; set; }
    }

    /// <summary>The value must not be null.</summary>
    public sealed class NotNullValidatorAttribute : ValidatorAttribute
    {
    }

    /// <summary>The length of a string must lie within the bounds.</summary>
    public sealed class StringLengthValidatorAttribute : ValidatorAttribute
    {
        private readonly int _lowerBound;
        private readonly RangeBoundaryType _lowerBoundType;
        private readonly int _upperBound;
        private readonly RangeBoundaryType _upperBoundType;

        public StringLengthValidatorAttribute(int lowerBound, int upperBound)
            : this(lowerBound, RangeBoundaryType.Inclusive, upperBound, RangeBoundaryType.Inclusive)
        {
        }

        public StringLengthValidatorAttribute(int lowerBound, RangeBoundaryType lowerBoundType, int upperBound, RangeBoundaryType upperBoundType)
        {
            _lowerBound = lowerBound;
            _lowerBoundType = lowerBoundType;
            _upperBound = upperBound;
            _upperBoundType = upperBoundType;
        }
    }

    /// <summary>The value, of the given type, must lie within the bounds (given as text).</summary>
    public sealed class RangeValidatorAttribute : ValidatorAttribute
    {
        private readonly IComparable _lowerBound;
        private readonly RangeBoundaryType _lowerBoundType;
        private readonly IComparable _upperBound;
        private readonly RangeBoundaryType _upperBoundType;

        public RangeValidatorAttribute(Type boundsType, string lowerBound, RangeBoundaryType lowerBoundType, string upperBound, RangeBoundaryType upperBoundType)
        {
            _lowerBound = (IComparable)Convert.ChangeType(lowerBound, boundsType, System.Globalization.CultureInfo.InvariantCulture);
            _lowerBoundType = lowerBoundType;
            _upperBound = (IComparable)Convert.ChangeType(upperBound, boundsType, System.Globalization.CultureInfo.InvariantCulture);
            _upperBoundType = upperBoundType;
        }
    }
}
