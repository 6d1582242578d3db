/*
 * Checks a FormulaHeader built from a long positional argument list and a StandardFormulaUsage
 * read through its FormulaUsage base type.
 */
using System;
using MITEVEX.LANNERO.Common.Constants;
using MITEVEX.LANNERO.Domain.Formula;
using MITEVEX.LANNERO.Domain.Formula.Usage;
using Xunit;

namespace Backend.Tests.Domain
{
    public class FormulaHeaderTests
    {
        [Fact]
        public void TheHeaderKeepsItsFilesAndBuildsTheSalesNumber()
        {
            // The expected sales number "1234-05" joins the tenth argument "1234" and the second
            // argument "05" with a hyphen.
            var header = new FormulaHeader("12345", "05", "L1", "SW", "AWX", "P", "Acrylic", "1", "F1", "1234", "Red", null, "BC", "Basecoat",
                "C1", "B", DateTime.Today, "msds.pdf", "pds.pdf", "Y", FormulaType.Standard, false, " A ", "CAT");

            Assert.Equal("msds.pdf", header.MSDSFile);
            Assert.Equal("pds.pdf", header.PDSFile);
            // The cost suffix shows only when the featureSettings section turns it on.
            Assert.Equal("1234-05", header.SalesNumberCostSuffix);
        }

        [Fact]
        public void AStandardUsageReadsTheSameThroughItsBaseClass()
        {
            FormulaUsage usage = new StandardFormulaUsage("E1", "A2", "Red", new Manufacturer("F", "Ford", null), null, null, "2001", "2005", "V");

            // Every value is read through the FormulaUsage reference, and the two color code
            // arguments "E1" and "A2" come back as one ManufacturerColorCode, "E1, A2".
            Assert.Equal("Ford Red 2001-2005 V E1, A2", $"{usage.Manufacturer.Name} {usage.ColorName} {usage.BeginYear}-{usage.EndYear} {usage.VinCode} {usage.ManufacturerColorCode}");
        }
    }
}
