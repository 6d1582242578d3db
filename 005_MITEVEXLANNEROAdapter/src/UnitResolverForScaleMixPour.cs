using AutoMapper;
using MITEVEX.LANNERO.Domain.Scale;
using UnitConversion;

namespace MITEVEX.LANNERO.Adapter
{
    /// <summary>
    /// Resolves a scale pour's unit code with the same table and Gram fallback as ingredients.
    /// </summary>
    public class UnitResolverForScaleMixPour : ValueResolver<ScaleMixPour, UnitConversion.Unit>
    {
        protected override UnitConversion.Unit ResolveCore(ScaleMixPour source)
        {
            return UnitConversionAdapter.UnitAdapter(source.UnitOfAmount);
        }
    }
}
