/*
 * Contract that updates a custom formula's messages from a single message string.
 */
namespace MITEVEX.LANNERO.DataAccess
{
    public interface ICustomFormulaMessageDataAccess
    {
        void UpdateCustomMessages(int alternateNumber, int applicationId, string message);
    }
}
