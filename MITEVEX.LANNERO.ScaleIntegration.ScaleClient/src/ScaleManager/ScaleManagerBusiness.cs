/*
 * Wraps a service data-access client for the scale queue and passes most calls straight through to
 * it. The parameterless constructor builds the client, sets its user-name credentials and points
 * it at an address built from HostManager's host and port. The other constructor accepts any
 * IScaleManagerDataAccess. Saving mix results can lead to a follow-up availability check and queue
 * removal on the same data access.
 */
using System;
using System.Collections.Generic;
using MITEVEX.LANNERO.Domain.Preferences;
using MITEVEX.LANNERO.Domain.Scale;
using System.ServiceModel;
using MITEVEX.LANNERO.Common;
using MITEVEX.LANNERO.Logging;
using MITEVEX.LANNERO.ScaleIntegration.ScaleClient.ScaleClientDataService;

namespace MITEVEX.LANNERO.ScaleIntegration.ScaleClient.ScaleManager
{
    public class ScaleManagerBusiness : IScaleManagerBusiness        
    {
        private readonly IScaleManagerDataAccess _data;

        public ScaleManagerBusiness() : this(new ScaleManagerDataAccessClient())
        {
            ((ScaleManagerDataAccessClient)_data).ClientCredentials.UserName.UserName = "InternetScaleClient";
            ((ScaleManagerDataAccessClient)_data).ClientCredentials.UserName.Password = "<password>";
            // The endpoint address is replaced at run time, so any address the client was
            // configured with is not used.
            var endPoint = string.Format("http://{0}:{1}/InternetScale/ScaleServices/ClientDataService.svc", HostManager.Host, HostManager.Port);
            ((ScaleManagerDataAccessClient)_data).Endpoint.Address = new EndpointAddress(endPoint);
        }

        public ScaleManagerBusiness(IScaleManagerDataAccess data)
        {
            _data = data;
        }        

        public List<ScaleFormula> GetScaleQueueData(int mixAccountID, int applicationID, string culture)
        {
            // Copies the returned items into a new List, so callers always get a List whatever
            // collection type the data access returns.
            return new List<ScaleFormula>(_data.GetMixQueueData(mixAccountID, applicationID, culture));
        }

        public ScaleSettingPreferences GetScalePreferences(int mixAccountID)
        {
            return _data.GetScalePreferences(mixAccountID);
        }

        public SaveMixResult SaveMixResults(ScaleMixResults results)
        {
            var result = _data.SaveMixResults(results);  

            // The queue entry is removed only when the save result converts to true, the results
            // ask for removal, the mix was not aborted and CheckMixAvailability returns nonzero.
            // The save result is returned in every case.
            if (Convert.ToBoolean(result) && results.RemoveAfterSuccessfulMix && !results.AbortedMix)
            {
                var unPushed = _data.CheckMixAvailability(results.MixQueueID);
                if (unPushed != 0)
                {
                    _data.RemoveMixQueue(results.MixQueueID);
                }
            }

            return result;
        }

        public bool UploadInvalidMixResultsFile(int mixAccountId, string filePath, string fileName)
        {
            var file = MITEVEX.LANNERO.Common.FileUtility.ReadBinaryFile(filePath, fileName);
            return _data.SaveMixResultsFileAsInvalid(mixAccountId, file, fileName);
        }

        public int RemoveMixFromQueue(int mixQueueId)
        {
            return _data.RemoveMixQueue(mixQueueId);
        }
    }
}
