using System;

namespace MITEVEX.LANNERO.Common.Serialization
{
    /// <summary>
    /// Marks an enum property that QueryStringSerializer writes as its number instead of its name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class SerializeAsInt32Attribute : Attribute
    {
    }
}
