/*
 * Does the same code-to-Unit lookup for scale mix pours in the ScaleMixPour to IResizable map.
 * Here too, any code that UnitAdapter does not know yields Gram.
 */
using AutoMapper;
using MITEVEX.LANNERO.Domain.Scale;
using UnitConversion;

namespace MITEVEX.LANNERO.Adapter
{
    public class UnitResolverForScaleMixPour : IValueResolver<ScaleMixPour, UnitConversion.IResizable, UnitConversion.Unit>
    {
        public UnitConversion.Unit Resolve(ScaleMixPour source, UnitConversion.IResizable destination, UnitConversion.Unit destMember, ResolutionContext context)
        {
            return UnitConversionAdapter.UnitAdapter(source.UnitOfAmount);
        }
    }
}
