using AutoMapper;
using MITEVEX.LANNERO.Domain.Formula.Recipe;
using UnitConversion;

namespace MITEVEX.LANNERO.Adapter
{
    /// <summary>
    /// Resolves an ingredient's string unit code through the shared code table, so unknown codes
    /// become Gram.
    /// </summary>
    public class UnitResolverForFormulaIngredient : ValueResolver<FormulaIngredient, UnitConversion.Unit>
    {
        protected override UnitConversion.Unit ResolveCore(FormulaIngredient source)
        {
            return UnitConversionAdapter.UnitAdapter(source.UnitOfAmount);
        }
    }
}
