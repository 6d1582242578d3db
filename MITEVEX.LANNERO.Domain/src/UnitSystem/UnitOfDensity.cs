/*
 * Lists the two density units: pounds per gallon and grams per millilitre.
 */
namespace MITEVEX.LANNERO.Domain.UnitSystem
{
    public enum UnitOfDensity
    {
        PoundsPerGallon,
        GramsPerMl
    }
}
