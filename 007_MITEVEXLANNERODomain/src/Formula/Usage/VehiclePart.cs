using System;

namespace MITEVEX.LANNERO.Domain.Formula.Usage
{
    /// <summary>
    /// A vehicle part. Two parts with the same ID and name are equal, so a HashSet holds each once.
    /// </summary>
    [Serializable]
    public class VehiclePart : IDNamePair
    {
        public VehiclePart(string id, string name) : base(id, name) { }

        public override bool Equals(object obj)
        {
            var other = obj as VehiclePart;
            return other != null && ID == other.ID && Name == other.Name;
        }

        public override int GetHashCode()
        {
            return (ID ?? string.Empty).GetHashCode() ^ (Name ?? string.Empty).GetHashCode();
        }
    }
}
