/*
 * Units known to the conversion tables; the aliases share their originals' values, so either
 * spelling finds the same entry.
 */
namespace UnitConversion
{
    public enum Unit
    {
        Gallon,
        Pint,
        HalfPint,
        Quart,
        Ounce,
        Liter,
        MilliLiter,
        Gram,
        KiloGram,
        Pound,
        FiveGallon,
        Milligram,
        HundredweightUK,

        // The adapter's spellings of two units above.
        Milliliter = MilliLiter,
        Kilogram = KiloGram
    }
}
