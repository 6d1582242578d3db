/*
 * The client-side operations of the scale window. They mirror the data service calls, except that
 * the invalid results file is given by path and name rather than as bytes.
 */
using System.Collections.Generic;
using MITEVEX.LANNERO.Domain.Preferences;
using MITEVEX.LANNERO.Domain.Scale;

namespace MITEVEX.LANNERO.ScaleIntegration.ScaleClient.ScaleManager
{
    public interface IScaleManagerBusiness
    {
        List<ScaleFormula> GetScaleQueueData(int mixAccountID, int applicationID, string culture);
        ScaleSettingPreferences GetScalePreferences(int mixAccountID);
        SaveMixResult SaveMixResults(ScaleMixResults results);
        bool UploadInvalidMixResultsFile(int mixAccountId, string filePath, string fileName);
        int RemoveMixFromQueue(int mixQueueId);
    }
}
