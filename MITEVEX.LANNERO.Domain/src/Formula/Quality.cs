/*
 * A quality's id and display name, [Serializable] so binary serialization can copy it.
 */
using System;

namespace MITEVEX.LANNERO.Domain.Formula
{
    [Serializable]
    public class Quality : IDNamePair
    {
        public Quality(string id, string name) : base(id, name) { }
    }
}
