/*
 * A brand's id and display name, [Serializable] so binary serialization can copy it.
 */
using System;

namespace MITEVEX.LANNERO.Domain.Formula
{
    [Serializable]
    public class Brand : IDNamePair
    {
        public Brand(string id, string name) : base(id, name) { }
    }
}
