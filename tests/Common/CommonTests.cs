/*
 * Checks that faces written to a string and read back into an empty list keep their names and Lab
 * values, and that the string holds no pipe character.
 */
using System.Collections.Generic;
using MITEVEX.Color.Common;
using MITEVEX.Color.Common.Model;
using MITEVEX.LANNERO.Common;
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
            // DeserializeFromString fills the list it is called on.
            faces.DeserializeFromString(text);

            Assert.Equal(new[] { "Face 45", "Flop" }, faces.ConvertAll(f => f.FaceName));
            Assert.Equal(50.5, faces[0].Lab.L);
            Assert.Equal(-10, faces[0].Lab.B);
        }
    }
}
