/*
 * Contract for reading and editing one custom formula: its header, messages, cost codes,
 * application layer, unit of measure, color description and ingredients, plus deleting the whole
 * formula or a single ingredient.
 */
namespace MITEVEX.LANNERO.DataAccess
{
    public interface ICustomFormulaDetailDataAccess
    {
        /// <summary>
        /// The custom header is looked up by a string alternate number, while the standard header
        /// below takes an int.
        /// </summary>
        Domain.Formula.FormulaHeader GetCustomFormulaHeader(string alternateNumber, int applicationId);
        Domain.Formula.FormulaHeader GetStandardFormulaHeader(int alternateNumber, int applicationId);
        System.Collections.Generic.List<string> GetStandardFormulaMessages(int alternateNumber, int applicationId);
        void ChangeApplicationLayer(int customAlternateNumber, string applicationCode);
        void UpdateAlternateReason(int customAlternateNumber, string alternateDescription);
        void DeleteCustomFormula(int alternateNumber, string reasonForDeletion, System.Guid deletingUserId);
        void UpdateCustomIngredients(MITEVEX.LANNERO.Domain.Formula.Recipe.FormulaRecipe recipe);
        /// <summary>
        /// CalculateCostCode takes only the alternate id and application, while SetCostCode is
        /// given an explicit CostSuffix to store.
        /// </summary>
        void CalculateCostCode(int customAlternateId, int applicationId);
        void SetCostCode(int customAlternateId, Domain.Formula.CostSuffix costSuffix, int applicationId);
        System.Collections.Generic.List<Domain.Formula.CostSuffix> GetCostCodes(int alternateNumber, int applicationId);
        void DeleteCustomIngredient(int customIngredientId);
        System.Collections.Generic.List<MITEVEX.LANNERO.Domain.Application.ApplicationLayer> GetApplicationCodes(string brandID, string qualityID);
        void UpdateColorDescription(int customAlternateNumber, string colorName);
        void ChangeUnitOfMeasure(int alternateNumber, string unitOfMeasure);
        /// <summary>
        /// Unlike UpdateCustomIngredients, which takes a whole recipe, this takes one ingredient
        /// plus the alternate number as a string.
        /// </summary>
        void UpdateIngredient(MITEVEX.LANNERO.Domain.Formula.Recipe.FormulaIngredient formulaIngredient, string alternateNumber, int applicationId);
    }
}
