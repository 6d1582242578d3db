using System;

namespace MITEVEX.LANNERO.Domain.Formula
{
    /// <summary>
    /// A message attached to a formula alternate (FormulaAlternate.Messages).
    /// </summary>
    [Serializable]
    public class FormulaMessage
    {
    }
}
