namespace MITEVEX.LANNERO.Common.Constants
{
    /// <summary>
    /// The kind of formula. The numbers appear in URLs ([SerializeAsInt32]) and the names travel
    /// between server and scale client, so neither may change.
    /// </summary>
    public enum FormulaType
    {
        Standard = 0,
        Custom = 1,
        UndercoatClearcoat = 2,
        CommercialUC = 3,
        OE = 4,
        Alternate = 5,
        Manual = 6,
        FORD = 7,
        SalesNumber = 8,
        WinningFormula = 9,
        Other = 10,
        TintOut = 11
    }
}
