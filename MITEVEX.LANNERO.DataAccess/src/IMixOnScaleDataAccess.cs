/*
 * Contract for reading a queued mix by queue id and for adding or updating a mix under a mix
 * account; it extends IRecordMixOnScaleDataAccess.
 */
using MITEVEX.LANNERO.Domain.Formula.Mix;

namespace MITEVEX.LANNERO.DataAccess
{
    public interface IMixOnScaleDataAccess : IRecordMixOnScaleDataAccess
    {
        Mix GetMix(int mixQueueID, int applicationID);
        void AddMix(Mix mix, int mixAccountId);
        void UpdateMix(Mix mix, int mixAccountId);
    }
}
