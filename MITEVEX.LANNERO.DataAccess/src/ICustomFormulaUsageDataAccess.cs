/*
 * Contract for listing a user's custom manufacturers, and for adding, updating or deleting usage
 * rows on a custom formula.
 */
namespace MITEVEX.LANNERO.DataAccess
{
    public interface ICustomFormulaUsageDataAccess
    {
        System.Collections.Generic.List<Domain.Formula.Usage.CustomManufacturer> GetManufacturerList(System.Guid userId);
        void AddCustomUsage(int customMasterId, Domain.Formula.Usage.CustomManufacturer manufacturer, string manufacturerCode, string colorName, string beginYear, string endYear, string vinCode);
        /// <summary>
        /// This overload takes a free-text manufacturer name and the user id instead of a
        /// CustomManufacturer object; in both overloads the years and VIN code are plain strings.
        /// </summary>
        void AddCustomUsage(int customMasterId, string manufacturerName, string manufacturerCode, string colorName, string beginYear, string endYear, string vinCode, System.Guid userId);
        void UpdateCustomUsage(int customUsageId, Domain.Formula.Usage.CustomManufacturer manufacturer, string manufacturerCode, string colorName, string beginYear, string endYear, string vinCode);
        /// <summary>
        /// This is the update counterpart of the second AddCustomUsage overload, for a manufacturer
        /// given by name.
        /// </summary>
        void UpdateCustomUsageWithOtherManufacturer(int customUsageId, string manufacturerName, string manufacturerCode, string colorName, string beginYear, string endYear, string vinCode, System.Guid userId);
        void DeleteCustomUsage(int customUsageId);
    }
}
