namespace MITEVEX.LANNERO.Common.Constants
{
    /// <summary>
    /// One value per management report. The numbers appear in URLs ([SerializeAsInt32]).
    /// </summary>
    public enum ManagementReportType
    {
        VocAndHaps = 0,
        RefinishHours = 1,
        CostByRo = 2,
        MixAccuracyCost = 3
    }
}
