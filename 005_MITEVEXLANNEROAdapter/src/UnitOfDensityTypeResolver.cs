using System;
using AutoMapper;
using MITEVEX.LANNERO.Domain.Formula.Recipe;
using MITEVEX.LANNERO.Domain.UnitSystem;

namespace MITEVEX.LANNERO.Adapter
{
    /// <summary>
    /// Converts the domain density unit enum to the conversion library's enum by numeric value, so
    /// both enums must keep matching underlying values.
    /// </summary>
    public class UnitOfDensityTypeResolver : ValueResolver<FormulaIngredient, UnitConversion.UnitOfDensity>
    {
        protected override UnitConversion.UnitOfDensity ResolveCore(FormulaIngredient source)
        {
            UnitOfDensity unitOfDensity = source.UnitOfDensity;
            return (UnitConversion.UnitOfDensity) Enum.ToObject(typeof (UnitConversion.UnitOfDensity), unitOfDensity);
        }
    }
}
