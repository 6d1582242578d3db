/*
 * Contract for fleet formula results and their suppliers, filtered by fleet code, color code and
 * color name. Each query comes in a form that uses a user's preferences and a form without a user.
 */
namespace MITEVEX.LANNERO.DataAccess
{
    public interface IFleetSearchFormulaResultDataAccess
    {
        System.Collections.Generic.List<MITEVEX.LANNERO.Domain.Search.FleetSearchFormulaResult> GetFleetFormulaResults(string fleetCode, string colorCode, string colorName, string supplierCode, System.Guid userId, int applicationId);
        System.Collections.Generic.List<MITEVEX.LANNERO.Domain.Search.FleetSearchFormulaResult> GetFleetFormulaResultsWithoutPreferences(string fleetCode, string colorCode, string colorName, string supplierCode, int applicationId);
        /// <summary>
        /// The supplier queries return id-name pairs rather than formula results.
        /// </summary>
        System.Collections.Generic.List<MITEVEX.LANNERO.Domain.IDNamePair> GetFleetSuppliersWithoutPref(string fleetCode, string colorCode, string colorName, int applicationId);
        System.Collections.Generic.List<MITEVEX.LANNERO.Domain.IDNamePair> GetFleetSuppliersWithPref(string fleetCode, string colorCode, string colorName, System.Guid userId, int applicationId);
    }
}
