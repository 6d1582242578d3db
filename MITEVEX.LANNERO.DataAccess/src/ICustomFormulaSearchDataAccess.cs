/*
 * Contract that deletes a custom formula, given a reason and the deleting user.
 */
namespace MITEVEX.LANNERO.DataAccess
{
    public interface ICustomFormulaSearchDataAccess 
    {
        void DeleteCustomFormula(int customAlternateNumber, string reasonForDeletion, System.Guid userId);
    }
}
