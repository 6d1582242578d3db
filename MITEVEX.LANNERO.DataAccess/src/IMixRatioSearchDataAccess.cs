/*
 * Contract that returns mix ratios for an additive key, with the as-packaged and default ratio ids
 * as out strings, and changes a user's default ratio.
 */
namespace MITEVEX.LANNERO.DataAccess
{
    public interface IMixRatioSearchDataAccess
    {
        System.Collections.Generic.List<Domain.Formula.Ratio> GetMixRatioForAdditive(Domain.Keys.MixRatioSearchKey mixRatioSearchKey, int applicationID, out string asPackagedRatioID, out string isDefaultRatioID);
        void UpdateMixRatioDefault(string ratioId, System.Guid userId);
    }
}
