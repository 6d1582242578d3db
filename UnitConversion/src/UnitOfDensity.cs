/*
 * Chooses the weight and volume pair that a density value is expressed in.
 */
namespace UnitConversion
{
    public enum UnitOfDensity
    {
        PoundsPerGallon,
        GramsPerMl
    }
}
