/*
 * Gives AutoMapper the UnitConversion.Unit for a formula ingredient by passing its unit code to
 * UnitConversionAdapter.UnitAdapter. Any code that UnitAdapter does not recognise, including null,
 * resolves to Gram.
 */
using AutoMapper;
using MITEVEX.LANNERO.Domain.Formula.Recipe;
using UnitConversion;

namespace MITEVEX.LANNERO.Adapter
{
    public class UnitResolverForFormulaIngredient : IValueResolver<FormulaIngredient, UnitConversion.IResizable, UnitConversion.Unit>
    {
        public UnitConversion.Unit Resolve(FormulaIngredient source, UnitConversion.IResizable destination, UnitConversion.Unit destMember, ResolutionContext context)
        {
            return UnitConversionAdapter.UnitAdapter(source.UnitOfAmount);
        }
    }
}
