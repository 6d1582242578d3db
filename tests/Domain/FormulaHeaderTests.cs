using System;
using MITEVEX.LANNERO.Common.Constants;
using MITEVEX.LANNERO.Domain.Formula;
using Xunit;

namespace Backend.Tests.Domain
{
    public class FormulaHeaderTests
    {
        [Fact]
        public void TheHeaderKeepsItsFilesAndBuildsTheSalesNumber()
        {
            // Sales number "1234" and alternate "05" give "1234-05". The " A " cost suffix is left
            // out under the test settings.
            var header = new FormulaHeader("12345", "05", "L1", "SW", "AWX", "P", "Acrylic", "1", "F1", "1234", "Red", null, "BC", "Basecoat",
                "C1", "B", DateTime.Today, "msds.pdf", "pds.pdf", "Y", FormulaType.Standard, false, " A ", "CAT");

            Assert.Equal("msds.pdf", header.MSDSFile);
            Assert.Equal("pds.pdf", header.PDSFile);
            // The cost suffix shows only when the featureSettings section turns it on.
            Assert.Equal("1234-05", header.SalesNumberCostSuffix);
        }
    }
}
