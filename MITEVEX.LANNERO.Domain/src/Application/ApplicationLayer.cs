using System;

namespace MITEVEX.LANNERO.Domain.Application
{
    /// <summary>
    /// An application layer (application code) of a custom formula.
    /// </summary>
    [Serializable]
    public class ApplicationLayer : IDNamePair
    {
        public ApplicationLayer(string id, string name) : base(id, name) { }
    }
}
