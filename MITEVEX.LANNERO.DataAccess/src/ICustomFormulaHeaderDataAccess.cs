/*
 * Contract for building a custom formula header. It lists brands, the qualities for a brand, and
 * the prefixes, cost suffixes and application layers under a brand and quality. It then creates
 * the formula either as a clone of a standard formula or from scratch.
 */
namespace MITEVEX.LANNERO.DataAccess
{
    public interface ICustomFormulaHeaderDataAccess
    {
        System.Collections.Generic.List<Domain.Formula.Brand> GetBrands(System.Guid userId, int applicationID);
        /// <summary>
        /// Returns nothing directly; the brand name, quality name and color description come back
        /// through out parameters.
        /// </summary>
        void GetExistingFormulaHeaderInfo(string brandID, string qualityID, string ufn, System.Guid userId, int applicationID, out string brandName, out string qualityName, out string colorDescription);
        System.Collections.Generic.List<Domain.Application.ApplicationLayer> GetApplicationLayers(string brandID, string qualityID);
        System.Collections.Generic.List<Domain.Formula.Quality> GetQualitiesByBrandID(string brandID, System.Guid userId, int applicationID);
        System.Collections.Generic.List<string> GetPrefixes(string brandID, string qualityID, System.Guid userId, int applicationID);
        System.Collections.Generic.List<Domain.Formula.CostSuffix> GetCostSuffixesForPrefix(string brandID, string qualityID, string prefixID, System.Guid userId, int applicationID);
        /// <summary>
        /// Both creation methods take the user who entered the formula separately from the scoping
        /// user id, and both return an int.
        /// </summary>
        int CloneStandardFormula(Domain.Formula.FormulaHeader formulaHeader, string unitOfMeasureID, System.Guid whoEnteredUserId, System.Guid userId, int applicationId);
        int AddCustomFormula(Domain.Formula.FormulaHeader header, string unitOfMeasurementId, System.Guid whoEnteredUserId, System.Guid userId, int applicationId);
    }
}
