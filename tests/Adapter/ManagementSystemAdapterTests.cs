/*
 * Checks that the adapter turns a management-system repair order into the application's repair
 * order. Fields are copied across, and a vehicle description is built from year, make, model and
 * style. Years are widened to four digits, and nulls pass through both for a single order and
 * inside a list.
 */
using System;
using System.Linq;
using MITEVEX.LANNERO.Adapter;
using Xunit;

namespace Backend.Tests.Adapter
{
    public class ManagementSystemAdapterTests
    {
        [Fact]
        public void RepairOrderIsCopiedWithAFourDigitYear()
        {
            var source = new MITEVEX.LANNERO.ManagementSystem.RepairOrder
            {
                RONumber = "RO1001", Year = "14", Make = "Ford", Model = "Focus", Style = "4D Sedan", RefinishHours = 3.5,
                TargetDate = new DateTime(2024, 6, 14), CustomerName = "Dana Miller", VIN = "V1", PaintCode1 = "PQ", ColorName = "Race Red",
                Notes = new[] { "n" }
            };

            var ro = ManagementSystemAdapter.ROAdapter(source);

            Assert.Equal("2014 Ford Focus 4D Sedan", ro.VehicleDescription);
            Assert.Equal("RO1001 3.5 Dana Miller V1 PQ Race Red", string.Join(" ", ro.RONumber, ro.RefinishHours, ro.CustomerName, ro.VIN, ro.PaintCode1, ro.ColorName));
            Assert.Equal(source.TargetDate, ro.TargetDate);
            // Same, not Equal: the notes array is expected to be shared by reference rather than
            // copied.
            Assert.Same(source.Notes, ro.Notes);
        }

        [Fact]
        public void YearsBeforeNextYearBecome20xxOthers19xxAndListsKeepNulls()
        {
            var list = ManagementSystemAdapter.ROAdapter(new[]
            {
                new MITEVEX.LANNERO.ManagementSystem.RepairOrder { Year = "98" },
                null,
                new MITEVEX.LANNERO.ManagementSystem.RepairOrder { Year = "2019" },
                new MITEVEX.LANNERO.ManagementSystem.RepairOrder { Year = (DateTime.Now.Year - 2000).ToString() },
            }).ToList();

            // Traced: "98" is above the current two-digit year, so it gives 1998. "2019" is
            // already four digits. This year's two digits give this year. The null entry is kept
            // in place, not dropped.
            Assert.Equal(new[] { "1998", null, "2019", DateTime.Now.Year.ToString() }, list.Select(r => r == null ? null : r.Year));
            Assert.Null(ManagementSystemAdapter.ROAdapter((MITEVEX.LANNERO.ManagementSystem.RepairOrder)null));
        }
    }
}
