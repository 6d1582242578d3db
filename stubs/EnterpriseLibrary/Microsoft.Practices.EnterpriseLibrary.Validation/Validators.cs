// Stand-in for Microsoft.Practices.EnterpriseLibrary.Validation (Enterprise Library Validation
// Application Block): only the validator attributes that MITEVEX.LANNERO.Domain puts on its
// properties. Nothing in this tree runs a validation over them, so they keep no rule.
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
        public StringLengthValidatorAttribute(int lowerBound, int upperBound)
        {
        }

        public StringLengthValidatorAttribute(int lowerBound, RangeBoundaryType lowerBoundType, int upperBound, RangeBoundaryType upperBoundType)
        {
        }
    }

    /// <summary>The value, of the given type, must lie within the bounds (given as text).</summary>
    public sealed class RangeValidatorAttribute : ValidatorAttribute
    {
        public RangeValidatorAttribute(Type boundsType, string lowerBound, RangeBoundaryType lowerBoundType, string upperBound, RangeBoundaryType upperBoundType)
        {
        }
    }
}
