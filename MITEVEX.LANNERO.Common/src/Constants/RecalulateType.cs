namespace MITEVEX.LANNERO.Common.Constants
{
    /// <summary>
    /// How an over-pour is recalculated: cumulative (running totals) or non-cumulative
    /// (the amount to add per toner).
    /// </summary>
    public enum RecalulateType
    {
        NonCumulative = 0,
        Cumulative = 1
    }
}
