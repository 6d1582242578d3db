using AutoMapper;
using MITEVEX.LANNERO.Domain.Formula.Recipe;
using MITEVEX.LANNERO.Domain.Scale;
using UnitConversion;

namespace MITEVEX.LANNERO.Adapter
{
    public static class UnitConversionAdapter
    {
        public static void CreateMapping()
        {
            // Each CreateMap call here targets the same type pair, and each adds one member rule;
            // the rules together define the full ingredient-to-resizable mapping.
            Mapper.CreateMap<FormulaIngredient, IResizable>()
                .ForMember(
                    destination => destination.UnitOfDensity,
                    options => options
                        .ResolveUsing<UnitOfDensityTypeResolver>()
                        .FromMember(x => x));

            Mapper.CreateMap<FormulaIngredient, IResizable>().ForMember(
                destination => destination.Amount,
                options => options.MapFrom(source => source.Weight));

            // Ingredient unit codes are strings; the resolver turns them into Unit values via
            // UnitAdapter.
            Mapper.CreateMap<FormulaIngredient, IResizable>().ForMember(
                destination => destination.UnitOfAmount,
                options => options.ResolveUsing<UnitResolverForFormulaIngredient>().ConstructedBy(() => new UnitResolverForFormulaIngredient()));

            Mapper.CreateMap<FormulaIngredient, IResizable>().ForMember(
                destination => destination.Density,
                options => options.MapFrom(source => source.Density));

            // Reverse direction copies the converted amount back into Weight along with its units
            // and density.
            Mapper.CreateMap<IResizable, FormulaIngredient>().ForMember(
                destination => destination.UnitOfDensity,
                options => options.MapFrom(source => source.UnitOfDensity));

            Mapper.CreateMap<IResizable, FormulaIngredient>().ForMember(
                destination => destination.Weight,
                options => options.MapFrom(source => source.Amount));

            Mapper.CreateMap<IResizable, FormulaIngredient>().ForMember(
                destination => destination.UnitOfAmount,
                options => options.MapFrom(source => source.UnitOfAmount));

            Mapper.CreateMap<IResizable, FormulaIngredient>().ForMember(
                destination => destination.Density,
                options => options.MapFrom(source => source.Density));
        }

        public static void CreateMappingForScale()
        {
            // Scale pours map only amount, unit and density; no density unit is set here and no
            // reverse mapping is defined.
            Mapper.CreateMap<ScaleMixPour, IResizable>().ForMember(
                destination => destination.Amount,
                options => options.MapFrom(source => source.Amount));

            Mapper.CreateMap<ScaleMixPour, IResizable>().ForMember(
                destination => destination.UnitOfAmount,
                options => options.ResolveUsing<UnitResolverForScaleMixPour>().ConstructedBy(() => new UnitResolverForScaleMixPour()));

            Mapper.CreateMap<ScaleMixPour, IResizable>().ForMember(
                destination => destination.Density,
                options => options.MapFrom(source => source.Density));
        }

        /// <summary>
        /// Translates the short unit code to a Unit. Codes are case-sensitive ("Gm" is gram, "G" is
        /// gallon), and any unknown, empty or null code falls back to Gram.
        /// </summary>
        public static Unit UnitAdapter(string unit)
        {
            switch (unit)
            {
                case "G":
                    return Unit.Gallon;
                case "Q":
                    return Unit.Quart;
                case "P":
                    return Unit.Pint;
                case "O":
                    return Unit.Ounce;
                case "L":
                    return Unit.Liter;
                case "ML":
                    return Unit.Milliliter;
                case "Gm":
                    return Unit.Gram;
                case "K":
                    return Unit.Kilogram;
                case "Po":
                    return Unit.Pound;
                case "M":
                    return Unit.Milligram;
                case "H":
                    return Unit.HundredweightUK;
                default:
                    return Unit.Gram;
            }
        }
    }
}
