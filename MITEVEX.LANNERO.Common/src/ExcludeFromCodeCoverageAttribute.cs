using System;

namespace MITEVEX.LANNERO.Common
{
    /// <summary>
    /// Marks code that coverage reports leave out, with the reason.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property)]
    public sealed class ExcludeFromCodeCoverageAttribute : Attribute
    {
        public ExcludeFromCodeCoverageAttribute(string justification)
        {
            Justification = justification;
        }

        public string Justification { get; private set; }
    }
}
