using System;

namespace MITEVEX.LANNERO.Domain.Formula.Usage
{
    /// <summary>
    /// A vehicle part.
    /// </summary>
    [Serializable]
    public class VehiclePart : IDNamePair
    {
        public VehiclePart(string id, string name) : base(id, name) { }
    }
}
