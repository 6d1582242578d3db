/*
 * Contract for management report data: refinish hours, general report rows, mix accuracy cost and
 * VOC category lists. It also updates a mix job's VOC fields and reads a currency name.
 */
namespace MITEVEX.LANNERO.DataAccess
{
    using System.Collections.Generic;
    using MITEVEX.LANNERO.Domain.Formula.EnvironmentalInfo;
    using MITEVEX.LANNERO.Domain.Reports;

    public interface IManagementReportDetailsDataAccess
    {
        /// <summary>
        /// The date ranges here and in the other report queries are passed as strings, not DateTime
        /// values.
        /// </summary>
        List<RefinishHoursReport> GetRefinishHoursReportData(System.Guid userId, int applicationId, string fromDate, string toDate, bool includeAbortedMixes);
        List<ManagementReport> GetReportData(System.Guid userId, int applicationId, string fromDate, string toDate);
        void Update(string sprayBooth, string vehicleType, string productCategory, decimal percentSprayed, int mixJobId);
        List<VocManagementCategory> GetSprayBoothData(System.Guid userId, int applicationId);
        List<VocManagementCategory> GetVehicleTypeData(System.Guid userId, int applicationId);
        List<VocManagementCategory> GetProductCategoryData(System.Guid userId, int applicationId);
        /// <summary>
        /// This report is scoped by master mix account id and currency code rather than by user id.
        /// </summary>
        List<MixAccuracyCostReportList> GetMixAccuracyCostReportData(int masterMixAccountId, int applicationId, string fromDate, string toDate, string currencyCode);
        string GetCurrencyName(string currencyCode, System.Guid userId);
    }
}
