/*
 * Contract for mix history: filtered listing, deleting a job, and reading ratings, painters and a
 * selected mix's account.
 */
namespace MITEVEX.LANNERO.DataAccess
{
    public interface IMixHistoryDataAccess
    {
        void DeleteMixHistory(int mixJobId);
        System.Collections.Generic.List<Domain.IDNamePair> GetAllMixRatings();
        System.Collections.Generic.List<Domain.Formula.Mix.MixHistory> GetFilteredMixHistory(Navigation.Parameters.MixHistoryParameter parameters, int masterMixAccountId, int applicationId);
        System.Collections.Generic.List<Domain.User.Painter> GetPaintersList(System.Guid parentUserId);
        /// <summary>
        /// Takes the job id as a string and returns the account id as a string.
        /// </summary>
        string GetMixAccountIdForSelectedMix(string selectedMixHistoryJobId);
    }
}
