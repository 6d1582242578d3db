/*
 * Contract for one mix job's details: header, recipe, usage, vehicle parts and currency name. It
 * also saves the header and reads which VOC features are enabled, along with their category lists.
 */
namespace MITEVEX.LANNERO.DataAccess
{
    public interface IMixHistoryDetailsDataAccess
    {
        /// <summary>
        /// Unlike the other members, this takes the application id as a string.
        /// </summary>
        System.Collections.Generic.List<Domain.Formula.Usage.ManufacturerWithColorCodes> GetMixUsage(string formulaNumber, int customAlternateNumber, string appId);
        System.Collections.Generic.List<MITEVEX.LANNERO.Domain.Formula.Usage.VehiclePart> GetVehicleParts();
        Domain.Formula.Mix.MixHeader GetMixHeader(int mixJobId, int masterMixAccountId);
        System.Collections.Generic.List<Domain.Formula.Mix.MixRecipe> GetMixRecipe(int mixJobId);
        void SaveMixHeader(Domain.Formula.Mix.MixHeader mixHeader);
        /// <summary>
        /// There are four separate flags: overall VOC management, plus product category, vehicle
        /// category and spray booth.
        /// </summary>
        bool IsVocManagementEnabled(System.Guid userId, int applicationID);
        bool IsVocProductCategoryEnabled(System.Guid userId, int applicationID);
        bool IsVocVehicleCategoryEnabled(System.Guid userId, int applicationID);
        bool IsVocSprayBoothEnabled(System.Guid userId, int applicationID);
        System.Collections.Generic.List<Domain.Formula.EnvironmentalInfo.VocManagementCategory> GetVocSprayBoothList(System.Guid userId, int applicationID);
        System.Collections.Generic.List<Domain.Formula.EnvironmentalInfo.VocManagementCategory> GetVocProductCategoryList(System.Guid userId, int applicationID);
        System.Collections.Generic.List<Domain.Formula.EnvironmentalInfo.VocManagementCategory> GetVocVehicleCategoryList(System.Guid userId, int applicationID);
        string GetCurrencyName(string currencyCode, System.Guid userId);
        /// <summary>
        /// This is a user-scoped variant of GetMixRecipe for the same job id.
        /// </summary>
        System.Collections.Generic.List<Domain.Formula.Mix.MixRecipe> GetGlobalMixRecipe(int mixJobId, System.Guid userId);
    }
}
