/*
 * Contract for listing the toners available for an alternate number and for adding a toner
 * ingredient to a custom formula under a brand and quality.
 */
namespace MITEVEX.LANNERO.DataAccess
{
    public interface ICustomFormulaAddTonerDataAccess
    {
        System.Collections.Generic.List<Domain.Formula.Recipe.FormulaIngredient> GetAvailableToners(int alternateNumber, int applicationId);
        void AddToner(Domain.Formula.Recipe.FormulaIngredient formulaIngredient, int customMasterId, string brandID, string qualityID, int applicationId);
    }
}
