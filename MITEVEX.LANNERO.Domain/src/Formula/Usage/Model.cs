using System;
using MITEVEX.LANNERO.Common;

namespace MITEVEX.LANNERO.Domain.Formula.Usage
{
    /// <summary>
    /// A vehicle model of a manufacturer. The default one is the "include all" choice (ID "0"),
    /// like the default Manufacturer.
    /// </summary>
    [Serializable]
    public class Model : IDNamePair
    {
        public Model() : this("0", LocalizedConstants.IncludeAllDisplayText) { }

        public Model(string id, string name) : base(id, name) { }
    }
}
