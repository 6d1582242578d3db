namespace MITEVEX.LANNERO.Common.Constants
{
    /// <summary>
    /// The kind of search a page or query runs. The numbers appear in URLs ([SerializeAsInt32]),
    /// so they must not change; Undefined (0) is the unset value.
    /// </summary>
    public enum SearchType
    {
        Undefined = 0,
        None = 1,
        Vehicle = 2,
        Remarque = 3,
        Fleet = 4,
        Special = 5,
        Custom = 6,
        CustomDuplicate = 7,
        CustomStock = 8,
        CustomByNumber = 9,
        Mix = 10,
        VehicleQualitySearch = 11,
        CreateVehicleQualityFormulaFromPackage = 12,
        FleetQualitySearch = 13,
        CompetitorQualitySearch = 14
    }
}
