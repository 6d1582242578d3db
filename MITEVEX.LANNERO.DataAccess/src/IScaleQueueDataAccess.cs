/*
 * Declares scale queue operations: reading queued mixes for a mix account, and reordering and
 * deleting entries. It also covers lookups of scale preferences, usage, ratio counts, queue size
 * and branch employees.
 */
using System;
using System.Collections.Generic;
using MITEVEX.LANNERO.Domain.Formula.Mix;
using MITEVEX.LANNERO.Domain.User;
using MITEVEX.LANNERO.ScaleIntegration.ScaleManager;
using MITEVEX.LANNERO.Domain.Preferences;

namespace MITEVEX.LANNERO.DataAccess
{
    public interface IScaleQueueDataAccess
    {
        List<Mix> GetScaleQueue(int mixAccountID, int applicationID);
        List<Mix> GetMixForSelectedQueueIds(int mixAccountID, List<int> mixQueueIDList, int applicationId);
        /// <summary>
        /// upOrDown is a string naming the direction in which one queue entry moves within the
        /// account's sequence.
        /// </summary>
        void UpdateQueueSequence(int mixAccountID, int mixQueueID, string upOrDown);
        void DeleteMixFromQueue(int mixQueueID, int applicationID);
        /// <summary>
        /// Maps a userId to the int mix account id that the queue methods take.
        /// </summary>
        int GetMixAccountId(Guid userId);
        ScaleSettingPreferences GetScalePreferences(int mixAccountID);
        /// <summary>
        /// Every argument and the returned year range are strings.
        /// </summary>
        String GetUsageYearRange(String formulaNumber, String alternateNumber, String mfgColorCode, String mfgId);
        int GetRatioCount(string product, string categoryID, string brandID, int applicationID, Guid userId);
        int GetScaleQueueCount(int mixAccountID, int applicationID);
        List<Painter> GetBranchEmployeeList(Guid userId);
        int CheckMixAvailability(int mixQueueID);
        ScaleMixUsage GetScaleUsage(int mixQueueID, int applicationId);
    }
}
