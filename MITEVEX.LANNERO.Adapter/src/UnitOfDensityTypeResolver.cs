/*
 * Converts a formula ingredient's domain UnitOfDensity into UnitConversion.UnitOfDensity for
 * AutoMapper. It converts by numeric value, not by name.
 */
using System;
using AutoMapper;
using MITEVEX.LANNERO.Domain.Formula.Recipe;
using MITEVEX.LANNERO.Domain.UnitSystem;

namespace MITEVEX.LANNERO.Adapter
{
    public class UnitOfDensityTypeResolver : IValueResolver<FormulaIngredient, UnitConversion.IResizable, UnitConversion.UnitOfDensity>
    {
        public UnitConversion.UnitOfDensity Resolve(FormulaIngredient source, UnitConversion.IResizable destination, UnitConversion.UnitOfDensity destMember, ResolutionContext context)
        {
            UnitOfDensity unitOfDensity = source.UnitOfDensity;
            // The two enums must keep matching underlying values, because Enum.ToObject copies the
            // number as it is.
            return (UnitConversion.UnitOfDensity) Enum.ToObject(typeof (UnitConversion.UnitOfDensity), unitOfDensity);
        }
    }
}
