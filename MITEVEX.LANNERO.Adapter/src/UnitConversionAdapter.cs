/*
 * Builds AutoMapper's static configuration for turning recipe ingredients and scale mix pours into
 * UnitConversion's IResizable, and ingredients back again, and translates short unit codes into
 * Unit values. Callers run CreateMapping, CreateMappingForScale or both before mapping. Each call
 * records its configuration method in a shared static list and rebuilds the whole Mapper from that
 * list, so a later call keeps the earlier maps. Unit codes cross in both directions through
 * UnitAdapter: the resolvers read codes into Unit, and UnitCode writes a Unit back as the code
 * UnitAdapter would read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using MITEVEX.LANNERO.Domain.Formula.Recipe;
using MITEVEX.LANNERO.Domain.Scale;
using UnitConversion;

namespace MITEVEX.LANNERO.Adapter
{
    public static class UnitConversionAdapter
    {
        /// <summary>
        /// Configuration actions recorded so far, replayed in insertion order every time the Mapper
        /// is rebuilt.
        /// </summary>
        private static readonly List<Action<IMapperConfigurationExpression>> Mappings = new List<Action<IMapperConfigurationExpression>>();

        // The short unit codes UnitAdapter reads.
        private static readonly string[] UnitCodes = { "G", "Q", "P", "O", "L", "ML", "Gm", "K", "Po", "M", "H" };

        /// <summary>
        /// The static Mapper takes its whole configuration at once, so every mapping asked for so
        /// far is applied again; each may be asked for any number of times, in any order.
        /// </summary>
        private static void Initialize(Action<IMapperConfigurationExpression> mapping)
        {
            // Duplicates are detected by the delegate's target method, so repeated calls to the
            // same public method register one entry.
            if (!Mappings.Any(m => m.Method == mapping.Method))
            {
                Mappings.Add(mapping);
            }

            // Reset clears the previous static configuration so Initialize can build a fresh one
            // holding every recorded mapping.
            Mapper.Reset();
            Mapper.Initialize(cfg => Mappings.ForEach(m => m(cfg)));
        }

        public static void CreateMapping()
        {
            // The method group binds to the private overload taking the configuration expression,
            // not to this parameterless method.
            Initialize(CreateMapping);
        }

        public static void CreateMappingForScale()
        {
            Initialize(CreateMappingForScale);
        }

        private static void CreateMapping(IMapperConfigurationExpression cfg)
        {
            // One map per type pair; each statement adds one member rule, and the rules together
            // define the full ingredient-to-resizable mapping.
            var toResizable = cfg.CreateMap<FormulaIngredient, IResizable>();
            var toIngredient = cfg.CreateMap<IResizable, FormulaIngredient>();

            // The resolver converts the density unit between the two enums by numeric value.
            toResizable
                .ForMember(
                    destination => destination.UnitOfDensity,
                    options => options
                        .MapFrom<UnitOfDensityTypeResolver>());

            toResizable.ForMember(
                destination => destination.Amount,
                options => options.MapFrom(source => source.Weight));

            // Unit codes become Unit values through UnitAdapter, so an unknown or missing code
            // arrives as Gram.
            toResizable.ForMember(
                destination => destination.UnitOfAmount,
                options => options.MapFrom(new UnitResolverForFormulaIngredient()));

            toResizable.ForMember(
                destination => destination.Density,
                options => options.MapFrom(source => source.Density));

            toIngredient.ForMember(
                destination => destination.UnitOfDensity,
                options => options.MapFrom(source => source.UnitOfDensity));

            toIngredient.ForMember(
                destination => destination.Weight,
                options => options.MapFrom(source => source.Amount));

            // Written as the unit code UnitAdapter reads back, not as the enum name.
            toIngredient.ForMember(
                destination => destination.UnitOfAmount,
                options => options.MapFrom(source => UnitCode(source.UnitOfAmount)));

            toIngredient.ForMember(
                destination => destination.Density,
                options => options.MapFrom(source => source.Density));
        }

        private static void CreateMappingForScale(IMapperConfigurationExpression cfg)
        {
            // Scale pours get a one-way map only; nothing here maps IResizable back to
            // ScaleMixPour.
            var toResizable = cfg.CreateMap<ScaleMixPour, IResizable>();

            toResizable.ForMember(
                destination => destination.Amount,
                options => options.MapFrom(source => source.Amount));

            toResizable.ForMember(
                destination => destination.UnitOfAmount,
                options => options.MapFrom(new UnitResolverForScaleMixPour()));

            toResizable.ForMember(
                destination => destination.Density,
                options => options.MapFrom(source => source.Density));
        }

        /// <summary>
        /// The code UnitAdapter turns back into this unit; a unit with no code keeps its name.
        /// </summary>
        private static string UnitCode(Unit unit)
        {
            // Codes are tried in array order, and each maps to a different unit: Unit.Pound finds
            // "Po". A unit that no case in UnitAdapter produces returns its enum name, which
            // UnitAdapter would later read as Gram.
            return UnitCodes.FirstOrDefault(code => UnitAdapter(code) == unit) ?? unit.ToString();
        }

        public static Unit UnitAdapter(string unit)
        {
            // Matching is exact and case-sensitive, so "ml", "g" or null reach the default and
            // yield Gram.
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
