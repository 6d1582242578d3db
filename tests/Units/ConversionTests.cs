/*
 * Checks that TotalQuantity converts between volume and weight only by way of each item's density,
 * and that a plain ChangeUnitOfMeasure between them throws.
 */
using UnitConversion;
using Xunit;

namespace Backend.Tests.Units
{
    public class ConversionTests
    {
        private class Paint : IResizable
        {
            public decimal Amount { get; set; }
            public Unit UnitOfAmount { get; set; }
            public decimal Density { get; set; }
            public UnitOfDensity UnitOfDensity { get; set; }
        }

        /// <summary>
        /// 4 lb is 4 × 453.59237 = 1814.36948 g. UnitOfDensity is never set, so both cases use its
        /// default.
        /// </summary>
        [Fact]
        public void VolumeAndWeightMeetOnlyThroughTheDensity()
        {
            // 2 qt at 8 lb/gal weigh 4 lb; 4 lb at 8 lb/gal fill half a gallon.
            Assert.Equal(1814.36948m, new[] { new Paint { Amount = 2, UnitOfAmount = Unit.Quart, Density = 8 } }.TotalQuantity(Unit.Gram));
            Assert.Equal(0.5m, new[] { new Paint { Amount = 4, UnitOfAmount = Unit.Pound, Density = 8 } }.TotalQuantity(Unit.Gallon));

            // With no density, quarts cannot become grams.
            Assert.Throws<Conversion.UnitMismatchOrDoesNotExist>(() => 2m.ChangeUnitOfMeasure(Unit.Quart, Unit.Gram));
        }
    }
}
