/*
 * Converts ingredient amounts between volume and weight units and rescales whole sets of
 * ingredients in place. The static constructor fills two tables once, and each table gives every
 * unit a factor against a base unit: gallons for volume and grams for weight. Every direct
 * conversion divides one factor by another factor of the same type. TotalQuantity sums a set into
 * one target unit, using each ingredient's density when its unit type differs from the target.
 * ChangeTotalQuantity uses that sum to scale every amount so the set reaches a new total.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnitConversion
{

    public static class Conversion
    {
        /// <summary>
        /// Volume units, where each factor is how many gallons one unit holds.
        /// </summary>
        private static readonly List<UnitOfMeasure> UnitListByVolumeBasedOnGallonConversionFactor;
        /// <summary>
        /// Weight units, where each factor is how many grams one unit weighs.
        /// </summary>
        private static readonly List<UnitOfMeasure> UnitListByWieghtBasedOnGramConversionFactor;
        /// <summary>
        /// The lists are assigned before they are filled because the Create methods add straight
        /// into these fields.
        /// </summary>
        static Conversion()
        {
            UnitListByVolumeBasedOnGallonConversionFactor = new List<UnitOfMeasure>();
            UnitListByWieghtBasedOnGramConversionFactor = new List<UnitOfMeasure>();
            CreateListOfUnitByVolumeBasedOnGallonConversionFactor();
            CreateListOfUnitByWeightBasedOnGramConversionFactor();
        }
        /// <summary>
        /// Divides each Amount by the current total over target, so a total of 10 gallons with a
        /// target of 5 gives a multiple of 2 and halves every amount. Amounts keep their own units;
        /// only the sum is measured in targetUnit. The sequence is enumerated twice, so it must
        /// yield the same objects both times for the changes to stick. A target of zero, or a total
        /// of zero with any ingredient present, throws DivideByZeroException.
        /// </summary>
        public static IEnumerable<T> ChangeTotalQuantity<T>(this IEnumerable<T> reference, decimal target, Unit targetUnit) where T : class, IResizable
        {

            decimal total = reference.TotalQuantity(targetUnit);
            foreach (T ingredient in reference)
            {
                decimal multiple = total / target;
                ingredient.Amount = ingredient.Amount / multiple;
            }

            return reference;
        }

        /// <summary>
        /// Multiplies by the ratio of the two factors, so 2 gallons to quarts is 1 / 0.25 * 2 = 8;
        /// units of different types throw UnitMismatchOrDoesNotExist.
        /// </summary>
        public static decimal ChangeUnitOfMeasure(this decimal amount, Unit referenceUnit, Unit targetUnit)
        {
            return (GetConversionFactor(referenceUnit, targetUnit) * amount);
        }

        /// <summary>
        /// Scales every ingredient by one ratio so the set keeps its proportions; if
        /// ingredientToUpdate is in the set, it ends at updatedAmount.
        /// </summary>
        public static IEnumerable<IResizable> Rebulk(this IEnumerable<IResizable> reference, IResizable ingredientToUpdate, decimal updatedAmount)
        {
            // Computed once before the loop because ingredientToUpdate's own Amount changes during
            // the loop when it is part of the set; a current Amount of zero throws
            // DivideByZeroException.
            decimal multiple = updatedAmount / ingredientToUpdate.Amount;
            foreach (IResizable ingredient in reference)
            {
                ingredient.Amount *= multiple;
            }
            return reference;
        }

        /// <summary>
        /// Sums every ingredient after converting it into targetUnitName; an empty sequence gives
        /// zero.
        /// </summary>
        public static decimal TotalQuantity< T >(this IEnumerable<T> reference, Unit targetUnitName) where T : IResizable
        {
            UnitOfMeasure targetUnit = GetUnitDetailsFromList(targetUnitName);
            decimal totalQuantity = new decimal(0);

            foreach (T ingredient in reference)
            {
                UnitOfMeasure referenceUnit = GetUnitDetailsFromList(ingredient.UnitOfAmount);

                // A matching type needs only the table ratio; otherwise the density bridges volume
                // and weight.
                if(referenceUnit.UnitType == targetUnit.UnitType)
                {
                    totalQuantity = totalQuantity + (ingredient.Amount * GetConversionFactor(referenceUnit.Unit ,targetUnit.Unit));
                }
                else if(referenceUnit.UnitType == UnitType.Volume)
                {
                    // Volume to weight: the factor turns the amount into the density's volume unit
                    // and its weight into the target, so 2 gallons at 8 pounds per gallon into
                    // pounds is 2 * 8 * (1 / 1) = 16.
                    totalQuantity = totalQuantity + (ingredient.Amount * ingredient.Density * GetDensityConversionFactor(ingredient.UnitOfDensity,ingredient.UnitOfAmount, targetUnitName));
                }
                else if(referenceUnit.UnitType == UnitType.Weight)
                {
                    // Weight to volume: the unit arguments are swapped so the weight unit sits in
                    // the target position, and the result is divided out, so 16 pounds at 8 pounds
                    // per gallon into quarts is 16 / 8 / (1 / 4) = 8.
                    totalQuantity = totalQuantity + ( ingredient.Amount/ ingredient.Density / GetDensityConversionFactor(ingredient.UnitOfDensity, targetUnitName, ingredient.UnitOfAmount));
                }
                else
                {
                    throw new UnitMismatchOrDoesNotExist("Conversion module is not capable of doing calculations for this unit type");
                }
            }

            return totalQuantity;
        }

        public static string MakeFormulaSprayable()
        {
            return string.Empty;
        }

        /// <summary>
        /// unitName must be a volume unit; for any other unit Find returns null and reading
        /// ConversionFactor throws.
        /// </summary>
        public static decimal GetGallonConversionFactor(this Unit unitName)
        {
            return UnitListByVolumeBasedOnGallonConversionFactor.Find(unit => unit.Unit == unitName).ConversionFactor;
        }

        /// <summary>
        /// unitName must be a weight unit; for any other unit Find returns null and reading
        /// ConversionFactor throws.
        /// </summary>
        public static decimal GetGramConversionFactor(this Unit unitName)
        {
            return UnitListByWieghtBasedOnGramConversionFactor.Find(unit => unit.Unit == unitName).ConversionFactor;
        }

        /// <summary>
        /// Builds a fresh combined list on each call, searching volume entries before weight
        /// entries, and returns null for a unit in neither list.
        /// </summary>
        private static UnitOfMeasure GetUnitDetailsFromList(Unit unitName)
        {
            List<UnitOfMeasure> AllUnits = new List<UnitOfMeasure>();
            AllUnits.AddRange(UnitListByVolumeBasedOnGallonConversionFactor);
            AllUnits.AddRange(UnitListByWieghtBasedOnGramConversionFactor);
            return AllUnits
                        .Where(unit => unitName == unit.Unit)
                        .FirstOrDefault
                            ();
        }

        /// <summary>
        /// Valid only within one unit type; Pound to KiloGram is 453.59237 / 1000 = 0.45359237.
        /// </summary>
        private static decimal GetConversionFactor(Unit reference, Unit target)
        {
            UnitOfMeasure referenceUnitOfMeasure = GetUnitDetailsFromList(reference);
            UnitOfMeasure targetUnitOfMeasure = GetUnitDetailsFromList(target);
            if ( referenceUnitOfMeasure.UnitType == targetUnitOfMeasure.UnitType)
            {
                return referenceUnitOfMeasure.ConversionFactor / targetUnitOfMeasure.ConversionFactor;
            }
            else
            {
                throw new UnitMismatchOrDoesNotExist("Direct Conversion is not possible between different type of units.");
            }
        }

        /// <summary>
        /// Divides the weight ratio by the volume ratio for the density's own pair of units.
        /// targetUnitName must be a weight unit and referenceUnitOfAmount a volume unit, or
        /// GetConversionFactor throws.
        /// </summary>
        private static decimal GetDensityConversionFactor(UnitOfDensity unitOfDensity, Unit referenceUnitOfAmount, Unit targetUnitName)
        {
            switch (unitOfDensity)
            {
                case UnitOfDensity.PoundsPerGallon:
                    return GetConversionFactor(Unit.Pound, targetUnitName) / GetConversionFactor(Unit.Gallon, referenceUnitOfAmount);
                case UnitOfDensity.GramsPerMl:
                    return GetConversionFactor(Unit.Gram, targetUnitName) / GetConversionFactor(Unit.MilliLiter, referenceUnitOfAmount);
                default:
                    throw new UnitMismatchOrDoesNotExist("Unit of Denisity is not supported by Conversion Module");
            }
        }

        private static void CreateListOfUnitByVolumeBasedOnGallonConversionFactor()
        {
            UnitListByVolumeBasedOnGallonConversionFactor.AddRange(new[]
            {
                new UnitOfMeasure
                {
                    // Gallon is the base, so Liter's 0.264172052 means one liter holds about a
                    // quarter of a gallon.
                    Unit = Unit.Gallon,
                    UnitType = UnitType.Volume,
                    ConversionFactor = 1
                },
                new UnitOfMeasure
                {
                    Unit = Unit.FiveGallon,
                    UnitType = UnitType.Volume,
                    ConversionFactor = 5
                },
                new UnitOfMeasure
                {
                    Unit = Unit.Quart,
                    UnitType = UnitType.Volume,
                    ConversionFactor = 0.25m
                },
                new UnitOfMeasure
                {
                    Unit = Unit.Pint,
                    UnitType = UnitType.Volume,
                    ConversionFactor = 0.125m
                },
                new UnitOfMeasure
                {
                    Unit = Unit.HalfPint,
                    UnitType = UnitType.Volume,
                    ConversionFactor = 0.0625m
                },
                new UnitOfMeasure
                {
                    Unit = Unit.Ounce,
                    UnitType = UnitType.Volume,
                    ConversionFactor = 0.0078125m
                },
                new UnitOfMeasure
                {
                    Unit = Unit.Liter,
                    UnitType = UnitType.Volume,
                    ConversionFactor = 0.264172052m
                },
                new UnitOfMeasure
                {
                    Unit = Unit.MilliLiter,
                    UnitType = UnitType.Volume,
                    ConversionFactor = 0.000264172052m
                }
            });
        }

        private static void CreateListOfUnitByWeightBasedOnGramConversionFactor()
        {
            UnitListByWieghtBasedOnGramConversionFactor.AddRange(new[]
            {
                new UnitOfMeasure
                {
                    // Gram is the base with factor 1, and every other entry gives grams per unit.
                    Unit = Unit.Gram,
                    UnitType = UnitType.Weight,
                    ConversionFactor = 1
                },
                new UnitOfMeasure
                {
                    Unit = Unit.KiloGram,
                    UnitType = UnitType.Weight,
                    ConversionFactor = 1000
                },
                new UnitOfMeasure
                {
                    Unit = Unit.Pound,
                    UnitType = UnitType.Weight,
                    ConversionFactor  = 453.59237m
                },
                new UnitOfMeasure
                {
                    Unit = Unit.Milligram,
                    UnitType = UnitType.Weight,
                    ConversionFactor = 0.001m
                },
                new UnitOfMeasure
                {
                    // 112 pounds.
                    Unit = Unit.HundredweightUK,
                    UnitType = UnitType.Weight,
                    ConversionFactor = 50802.34544m
                }
            });
        }

             /// <summary>
             /// Thrown for a conversion between different unit types and for a density unit outside
             /// the two handled cases.
             /// </summary>
             public class UnitMismatchOrDoesNotExist : Exception
        {
            public UnitMismatchOrDoesNotExist(string message) : base(message)
            {
                
            }


        }
    }

   
}
