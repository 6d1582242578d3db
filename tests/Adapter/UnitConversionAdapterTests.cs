/*
 * Checks the AutoMapper maps that turn scale pours and formula ingredients into unit-aware
 * resizables and back. The maps translate short unit codes to Unit values and carry amount and
 * density along.
 */
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using MITEVEX.LANNERO.Adapter;
using MITEVEX.LANNERO.Domain.Formula.Recipe;
using MITEVEX.LANNERO.Domain.Scale;
using UnitConversion;
using Xunit;

namespace Backend.Tests.Adapter
{
    // Both tests configure the static Mapper, so they stay in this one class and never run at once.
    public class UnitConversionAdapterTests
    {
        [Fact]
        public void ScalePoursMapToResizablesThatTotalInGrams()
        {
            UnitConversionAdapter.CreateMappingForScale();
            var pours = new List<ScaleMixPour>
            {
                new ScaleMixPour { Amount = 250, UnitOfAmount = "Gm", Density = 9.5m },
                new ScaleMixPour { Amount = 0.5m, UnitOfAmount = "K" },
                new ScaleMixPour { Amount = 1000, UnitOfAmount = "M" },
                new ScaleMixPour { Amount = 0.1m, UnitOfAmount = "H" },
            };

            var resizables = Mapper.Map<List<ScaleMixPour>, List<IResizable>>(pours);

            // The codes Gm, K, M and H are expected to become gram, kilogram, milligram and UK
            // hundredweight.
            Assert.Equal(new[] { Unit.Gram, Unit.Kilogram, Unit.Milligram, Unit.HundredweightUK }, resizables.Select(r => r.UnitOfAmount).ToArray());
            Assert.Equal(9.5m, resizables[0].Density);
            // Worked total: 250 g + 0.5 kg (500 g) + 1000 mg (1 g) + 0.1 UK hundredweight (0.1 ×
            // 50802.34544 g = 5080.234544 g).
            Assert.Equal(250 + 500 + 1 + 5080.234544m, resizables.TotalQuantity(Unit.Gram));
        }

        [Fact]
        public void IngredientsMapBothWaysThroughUnitCodes()
        {
            UnitConversionAdapter.CreateMapping();
            UnitConversionAdapter.CreateMappingForScale();
            var ingredient = new FormulaIngredient("R1", "S1", "Red", 3785) { Weight = 2, UnitOfAmount = "L", Density = 8 };

            var resizable = Mapper.Map<FormulaIngredient, IResizable>(ingredient);
            Assert.Equal((2m, Unit.Liter, 8m, UnitConversion.UnitOfDensity.PoundsPerGallon),
                (resizable.Amount, resizable.UnitOfAmount, resizable.Density, resizable.UnitOfDensity));
            // An ingredient built without a unit code is expected to map to grams.
            Assert.Equal(Unit.Gram, Mapper.Map<FormulaIngredient, IResizable>(new FormulaIngredient("R2", "S2", "Blue", 3785)).UnitOfAmount);

            resizable.Amount = 500;
            resizable.UnitOfAmount = Unit.Milliliter;
            // The reverse map writes Amount back into Weight and turns Milliliter into the code
            // ML.
            Mapper.Map(resizable, ingredient);
            Assert.Equal((500m, "ML"), (ingredient.Weight, ingredient.UnitOfAmount));
        }
    }
}
