/*
 * One table entry: a unit, its type and its factor against the gallon or gram base.
 */
namespace UnitConversion
{
   public  class UnitOfMeasure
    {
        public Unit Unit { get; set; }

        public UnitType UnitType { get; set; }

        public decimal ConversionFactor { get; set; }
    }

    public enum UnitType
    {
        Weight,
        Volume
    }
}
