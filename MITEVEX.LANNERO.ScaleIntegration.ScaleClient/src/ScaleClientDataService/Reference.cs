/*
 * Calls the scale data service over WCF. The proxy forwards every operation of the contract to
 * ClientBase's channel through Call. Call runs the request with no synchronization context and
 * then puts the caller's context back.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading;
using MITEVEX.LANNERO.Domain.Preferences;
using MITEVEX.LANNERO.Domain.Scale;

namespace MITEVEX.LANNERO.ScaleIntegration.ScaleClient.ScaleClientDataService
{
    /// <summary>
    /// The client side of ClientDataService.svc. The data contracts are the Domain types, shared
    /// with the server.
    /// </summary>
    [ServiceContract(Name = "IScaleManagerDataAccess", ConfigurationName = "ScaleClientDataService.IScaleManagerDataAccess")]
    public interface IScaleManagerDataAccess
    {
        [OperationContract]
        List<ScaleFormula> GetMixQueueData(int mixAccountID, int applicationID, string culture);

        [OperationContract]
        ScaleSettingPreferences GetScalePreferences(int mixAccountID);

        [OperationContract]
        SaveMixResult SaveMixResults(ScaleMixResults results);

        [OperationContract]
        int CheckMixAvailability(int mixQueueId);

        [OperationContract]
        int RemoveMixQueue(int mixQueueId);

        /// <summary>
        /// The file travels as its bytes together with its name.
        /// </summary>
        [OperationContract]
        bool SaveMixResultsFileAsInvalid(int mixAccountId, byte[] file, string fileName);
    }

    public partial class ScaleManagerDataAccessClient : ClientBase<IScaleManagerDataAccess>, IScaleManagerDataAccess
    {
        /// <summary>
        /// The parameterless ClientBase constructor takes the binding and address from the client
        /// endpoint in the config file whose contract matches the ConfigurationName above.
        /// </summary>
        public ScaleManagerDataAccessClient() { }

        /// <summary>
        /// Mono's WCF client stops getting replies when it is called on a thread that has a
        /// Windows Forms synchronization context (the window's thread), so each call is made
        /// without one.
        /// </summary>
        private static T Call<T>(Func<T> call)
        {
            // The current context is kept so that the calling thread gets it back afterwards.
            var context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            try
            {
                // The channel call runs synchronously on this thread, so its reply arrives while
                // the context is cleared.
                return call();
            }
            finally
            {
                // Restoring in finally puts the context back even when the call throws, for
                // example on a fault or a timeout, so later code on the same thread still sees its
                // context.
                SynchronizationContext.SetSynchronizationContext(context);
            }
        }

        public List<ScaleFormula> GetMixQueueData(int mixAccountID, int applicationID, string culture)
        {
            return Call(() => Channel.GetMixQueueData(mixAccountID, applicationID, culture));
        }

        public ScaleSettingPreferences GetScalePreferences(int mixAccountID)
        {
            return Call(() => Channel.GetScalePreferences(mixAccountID));
        }

        public SaveMixResult SaveMixResults(ScaleMixResults results)
        {
            return Call(() => Channel.SaveMixResults(results));
        }

        public int CheckMixAvailability(int mixQueueId)
        {
            return Call(() => Channel.CheckMixAvailability(mixQueueId));
        }

        public int RemoveMixQueue(int mixQueueId)
        {
            return Call(() => Channel.RemoveMixQueue(mixQueueId));
        }

        public bool SaveMixResultsFileAsInvalid(int mixAccountId, byte[] file, string fileName)
        {
            return Call(() => Channel.SaveMixResultsFileAsInvalid(mixAccountId, file, fileName));
        }
    }
}
