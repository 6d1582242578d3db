using System.Collections.Generic;
using MITEVEX.Color.Common;
using MITEVEX.Color.Common.Model;
using MITEVEX.LANNERO.Common;
using MITEVEX.LANNERO.Common.Constants;
using Xunit;

namespace Backend.Tests.Common
{
    public class CommonTests
    {
        [Fact]
        public void FacesSurviveTheTripThroughAUrl()
        {
            var text = new List<Face> { new Face(new CIELab(50.5, 20, -10), "Face 45", "1"), new Face(new CIELab(40, 1, 2), "Flop", "2") }.SeriallizeToString();
            Assert.DoesNotContain("|", text);

            var faces = new List<Face>();
            faces.DeserializeFromString(text);

            Assert.Equal(new[] { "Face 45", "Flop" }, faces.ConvertAll(f => f.FaceName));
            Assert.Equal(50.5, faces[0].Lab.L);
            Assert.Equal(-10, faces[0].Lab.B);
        }

        [Theory]
        [InlineData("123", 0, FormulaType.Custom)]
        [InlineData("", 4, FormulaType.UndercoatClearcoat)]
        [InlineData("", 0, FormulaType.Other)]
        [InlineData("05", 4, FormulaType.Standard)]
        public void AQueuedMixGetsItsFormulaTypeFromItsNumbers(string alternateNumber, int ratioId, FormulaType expected)
        {
            Assert.Equal(expected, Functions.GetFormulaType(alternateNumber, ratioId));
        }

        [Fact]
        public void UntranslatedTextComesBackUnchanged()
        {
            Assert.Equal("add", LocalizedConstants.TranslatedAddLabel.ToLower());
            Assert.Equal("Gallon", "Gallon".Translate());
        }
    }
}
