/*
 * Extends the scale-recording contract with one operation that saves a mix's results against a
 * recipe and a mix account and returns an int.
 */
using MITEVEX.LANNERO.Domain.Formula.Mix;
using MITEVEX.LANNERO.Domain.Formula.Recipe;

namespace MITEVEX.LANNERO.DataAccess
{
    public interface IRecordMixDataAccess: IRecordMixOnScaleDataAccess
    {
        int SaveMixResults(Mix mix, FormulaRecipe recipe, int mixAccountId);
    }
}
