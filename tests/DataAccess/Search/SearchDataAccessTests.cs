/*
 * Runs the formula searches of the data-access layer against the Search collection's catalogue in
 * culture xx-8: quality search by vehicle, fleet or competitor, with and without quality
 * preferences and custom formulas, along with fleet and supplier searches, name lookups, colour
 * chip and chip number searches, vehicle and manufacturer lists, formula details and mix ratios.
 * Most tests use a new random user id so no stored preferences narrow the results, and two local
 * helpers join the found formula numbers or chip locations into one comparable string.
 */
using System;
using System.Linq;
using MITEVEX.LANNERO.Common.Constants;
using MITEVEX.LANNERO.DataAccess;
using MITEVEX.LANNERO.DataAccess.Common;
using MITEVEX.LANNERO.Domain.Keys;
using MITEVEX.LANNERO.Navigation.Parameters;
using Xunit;
using static Backend.Tests.DataAccess.Search.SearchCatalogue;

namespace Backend.Tests.DataAccess.Search
{
    [Collection("Search")]
    public class SearchDataAccessTests
    {
        /// <summary>
        /// Runs the search with no user preferences and joins the formula numbers in result order.
        /// </summary>
        static string Quality(QualitySearchParameter p) => string.Join(" ",
            ((IQualitySearchDataAccess)new QualitySearchDataAccess("xx-8")).GetQualitySearchResultsWithoutPrefs(p, App).Select(r => r.FormulaNumber));

        [Fact]
        public void QualitySearchFiltersBySearchType()
        {
            var vehicle = new VehicleQualitySearchParameters(SearchType.VehicleQualitySearch, "801", "1", "WA8", null, null, null, false);
            // Make 801, model 1, colour WA8: formulas 8001 and 8002 both have such a usage row,
            // whatever their years.
            Assert.Equal("RX8001 RX8002", Quality(vehicle));
            vehicle.AccentCode = "AC8";
            // Only 8001 has a usage row with accent AC8.
            Assert.Equal("RX8001", Quality(vehicle));
            vehicle.SearchType = SearchType.CreateVehicleQualityFormulaFromPackage;
            // The package search type filters as a vehicle search.
            Assert.Equal("RX8001", Quality(vehicle));
            Assert.Equal("RX8003", Quality(new FleetQualitySearchParameters(SearchType.FleetQualitySearch, "F8", "C8A", "9000")));
            Assert.Equal("RX8001 RX8004", Quality(new CompetitorQualitySearchParameters(SearchType.CompetitorQualitySearch, null, "C8B", "4455", null, false)));
            // With SearchType.Undefined, the competitor parameters still filter.
            Assert.Equal("RX8001 RX8004", Quality(new CompetitorQualitySearchParameters(SearchType.Undefined, null, "C8B", "4455", null, false)));
            // Parameters of another kind than the search type leave every filter empty: nothing matches.
            Assert.Equal("", Quality(new FleetQualitySearchParameters(SearchType.VehicleQualitySearch, "F8", "C8A", "9000")));

            var result = ((IQualitySearchDataAccess)new QualitySearchDataAccess("xx-8"))
                .GetQualitySearchResultsWithoutPrefs(new FleetQualitySearchParameters(SearchType.FleetQualitySearch, "F8", null, null), App).Single();
            // A supplier and root left null do not narrow the fleet; the years come from 8003's
            // usage, the colour name from its generic name, and the application and prefix from
            // layer A8 and quality B7.
            Assert.Equal(new[] { "2010", "2012", "Fleet White 8", "B7", "S8003", "Basecoat 8", "R" },
                new[] { result.BeginYearUsed, result.EndYearUsed, result.ColorName, result.QualityCode, result.SalesNumber, result.ApplicationDescription, result.FormulaPrefix });
        }

        [Fact]
        public void QualitySearchWithPrefsKeepsTheUsersQualities()
        {
            IQualitySearchDataAccess search = new QualitySearchDataAccess("xx-8");
            var vehicle = new VehicleQualitySearchParameters(SearchType.VehicleQualitySearch, "801", "1", "WA8", null, null, null, false);
            Guid user = Guid.NewGuid();
            // A user with no quality preferences gets both vehicle results.
            Assert.Equal(2, search.GetQualitySearchResults(vehicle, user, App, false).Count);
            Db.Scalar("INSERT INTO LANNERO.pref_quality (user_id, application_id, quality_id) VALUES (@p0, @p1, 'Q8S')", user, App);
            // Once Q8S is preferred, only the Q8S formula 8002 is kept.
            Assert.Equal("RX8002", search.GetQualitySearchResults(vehicle, user, App, false).Single().FormulaNumber);
            Assert.Equal("Fleet 8|Paint 8A", search.GetFleetName("F8") + "|" + search.GetSupplierName("C8A"));
        }

        [Fact]
        public void FleetSearchFindsFleetColoursAndSuppliers()
        {
            IFleetSearchFormulaResultDataAccess fleet = new FleetSearchFormulaResultDataAccess();
            // The colour name "white" finds Fleet White 8 of supplier C8A.
            var row = fleet.GetFleetFormulaResults("F8", null, "white", null, Guid.NewGuid(), App).Single();
            Assert.Equal("Fleet 8|C8A|Paint 8A|9000|FC8", string.Join("|", row.FleetName, row.SupplierCode, row.SupplierName, row.SupplierRoot, row.ColorCode));
            // C8B's colours have no fleet, so fleet F8 with supplier C8B finds nothing.
            Assert.Empty(fleet.GetFleetFormulaResultsWithoutPreferences("F8", null, null, "C8B", App));
            Assert.Equal("Paint 8A", fleet.GetFleetSuppliersWithoutPref("F8", "FC", null, App).Single().Name);
            Assert.Equal("C8A", fleet.GetFleetSuppliersWithPref("F8", null, null, Guid.NewGuid(), App).Single().ID);
        }

        [Fact]
        public void NamesAreLookedUpByCode()
        {
            IFormulaAlternateDataAccess alternate = new FormulaAlternateDataAccess();
            Assert.Equal("Fleet 8", alternate.GetFleetName("F8"));
            Assert.Equal("Paint 8A", alternate.GetPaintComapanyName("C8A"));
            // An unknown fleet gives an empty string, not null.
            Assert.Equal("", alternate.GetFleetName("none"));
            ICompetitorSearchDataAccess competitors = new CompetitorSearchDataAccess();
            Assert.Contains(competitors.GetCompetitors(), c => c.Id == "C8B" && c.Name == "Paint 8B");
            Assert.Equal("Paint 8B", competitors.GetCompanyNameByCode("C8B"));
        }

        /// <summary>
        /// Flattens each colour tool's chip locations into "tool:chip" strings in result order;
        /// every call uses a new user.
        /// </summary>
        static string Chips(AlternateParameters p) => string.Join(" ", ((IColorChipSearchDataAccess)new ColorChipSearchDataAccess())
            .GetColorChipSearchResults(p, App, Guid.NewGuid()).ColorChipTools.SelectMany(t => t.ChipLocations.Select(l => t.ColorChipToolName + ":" + l.ChipNumber)));

        [Fact]
        public void ColorChipSearchFollowsSearchTypeAndGroupsLocations()
        {
            var vehicle = new VehicleAlternateParameters(SearchType.Vehicle, "BR8", "B7", "801", "1", "WA8", null, null, false, false, null, null, 0, null);
            // The vehicle search finds formula 8001 and so its chip CH8-1.
            Assert.Equal("Deck 8:CH8-1", Chips(vehicle));
            vehicle.SearchType = SearchType.Remarque;
            // Remarque filters as a vehicle search.
            Assert.Equal("Deck 8:CH8-1", Chips(vehicle));
            // The fleet colour is formula 8003, on chip CH8-2.
            Assert.Equal("Deck 8:CH8-2", Chips(new FleetAlternateParameters(SearchType.Fleet, "BR8", "B7", "F8", "C8A", "9000")));
            // Chip CH8-1 holds formulas 8001 and 8004: one location, but one per formula for quality B7.
            Assert.Equal("Deck 8:CH8-1 Deck 8:CH8-1", Chips(new CompetitorAlternateParameters(SearchType.None, "BR8", "B7", null, "C8B", "4455", null)));
            // Without a quality, the two formulas on CH8-1 give one location.
            Assert.Equal("Deck 8:CH8-1", Chips(new CompetitorAlternateParameters(SearchType.Custom, "BR8", null, null, "C8B", "4455", null)));
        }

        [Fact]
        public void ChipNumberFindsItsFormulas()
        {
            // Chip CH8-2 belongs to formula 8003 only.
            var formula = new ChipNumberSearchDataAccess("xx-8").GetChipNumberInformation("CH8-2", Guid.NewGuid(), App).Single();
            Assert.Equal("8003|B7|BR8|01|Fleet White 8", string.Join("|", formula.Ufn, formula.QualityCode, formula.BrandCode, formula.AlternateNumber, formula.ColorName));
        }

        [Fact]
        public void VehicleSearchListsManufacturersWithModelsAndPartsInCulture()
        {
            IVehicleSearchDataAccess vehicles = new VehicleSearchDataAccess("xx-8");
            var make = vehicles.GetManufacturers().Single(m => m.ID == "801");
            // Models are grouped under their make.
            Assert.Equal("Make 8A: Model 8-1, Model 8-2", make.Name + ": " + string.Join(", ", make.ModelList.Select(m => m.Name)));
            // Only the parts named in culture xx-8 are listed; the yy-8 name of part 1 is not.
            Assert.Equal("Body 8, Bumper 8", string.Join(", ", vehicles.GetVehicleParts().Select(p => p.Name)));
        }

        [Fact]
        public void ManufacturersByModelYearsAndModelsOfAManufacturer()
        {
            IManufacturerDataAccess manufacturers = new ManufacturerDataAccess();
            // Of the catalogue's usage rows, only 8003's (2010–2012, make 802 model 5) falls
            // within 2009–2015.
            var inYears = manufacturers.GetManufacturers("2009", "2015", App).Single();
            Assert.Equal("Make 8B: Model 8-5", inYears.Name + ": " + string.Join(", ", inYears.ModelList.Select(m => m.Name)));
            Assert.Equal("1 Model 8-1, 2 Model 8-2", string.Join(", ", manufacturers.GetModelsForManufacturer(801).Select(m => m.ID + " " + m.Name)));
        }

        [Fact]
        public void ManufacturersWithColorCodesOfAFormula()
        {
            var usage = ((IManufacturerWithColorCodesDataAccess)new ManufacturerWithColorCodesDataAccess()).GetManufacturers("RX8001", 1, "8").Single();
            // The two usage rows of 8001 share make 801 and model 1, and they come back as one
            // make with one model.
            Assert.Equal("801|Make 8A|WA8|FORD|Model 8-1", string.Join("|", usage.ID, usage.Name, usage.VinCode, usage.FormulaType, usage.ModelList.Single().Name));
        }

        [Fact]
        public void EachMakeOfAFormulaKeepsItsOwnColorCode()
        {
            var usage = ((IManufacturerWithColorCodesDataAccess)new ManufacturerWithColorCodesDataAccess()).GetManufacturers("RX8005", 1, "8");
            // Formula 8005 is used by makes 801 (WB8) and 802 (YB8), and each keeps its own code.
            Assert.Equal("Make 8A:WB8 Make 8B:YB8", string.Join(" ", usage.Select(u => u.Name + ":" + u.VinCode)));
        }

        [Fact]
        public void QualitySearchTellsCustomFormulasOfTheUserOrItsAccount()
        {
            Guid main = Guid.NewGuid(), employee = Guid.NewGuid();
            // The main user is its own parent, and the employee's parent is the main user.
            Db.Scalar("INSERT INTO lannero_users (userid, parent_userid) VALUES (@p0, @p0), (@p1, @p0)", main, employee);
            int custom = CustomFormula.CustomCatalogue.Clone(main, "8001", App);
            IQualitySearchDataAccess search = new QualitySearchDataAccess("xx-8");
            var vehicle = new VehicleQualitySearchParameters(SearchType.VehicleQualitySearch, "801", "1", "WA8", null, null, null, false);
            string HasCustom(Guid user, bool all) => string.Join(" ", search.GetQualitySearchResults(vehicle, user, App, all).Select(r => r.FormulaNumber + ":" + r.HasCustom));

            // The custom copy of 8001 belongs to the main user, so only that user's row is
            // flagged.
            Assert.Equal("RX8001:True RX8002:False", HasCustom(main, false));
            // Without the account flag, the employee sees only its own custom formulas, and it has
            // none.
            Assert.Equal("RX8001:False RX8002:False", HasCustom(employee, false));
            // With the flag, the account's custom formula counts for the employee too.
            Assert.Equal("RX8001:True RX8002:False", HasCustom(employee, true));
            ((ICustomFormulaSearchDataAccess)new CustomFormulaSearchDataAccess()).DeleteCustomFormula(custom, "Gone", main);
            // A deleted custom formula no longer flags its formula.
            Assert.Equal("RX8001:False RX8002:False", HasCustom(main, false));
        }

        [Fact]
        public void FormulaDetailsTellAccentsAndRatios()
        {
            IFormulaDetailsDataAccess details = new FormulaDetailsDataAccess();
            // 8001 has a usage row with accent AC8, so the answer is true while no accent is
            // chosen yet.
            Assert.True(details.AccentsAvailable(new UsageKey(null, "WA8", "8001", "1", "801", false, null), App));
            // With accent AC8 already in the key, the answer is false.
            Assert.False(details.AccentsAvailable(new UsageKey("AC8", "WA8", "8001", "1", "801", false, null), App));
            Assert.True(details.GetIfFormulaRatiosExist("P8", "BR8", Guid.NewGuid()));
            // Brand "none" has no ratio of product P8.
            Assert.False(details.GetIfFormulaRatiosExist("P8", "none", Guid.NewGuid()));
        }

        [Fact]
        public void MixRatiosWithMessagesAndTheUsersDefault()
        {
            var search = new MixRatioSearchDataAccess("xx-8");
            // A search made for another culture leaves this one's messages in its own culture.
            new MixRatioSearchDataAccess("yy-8");
            var key = new MixRatioSearchKey("P8", "BR8", null, Guid.NewGuid());
            // Only 8002 is listed; the first out value gives 8001, the 'RTS' ratio, and the second
            // gives the default, 8002.
            var ratio = search.GetMixRatioForAdditive(key, App, out string packaged, out string byDefault).Single();
            Assert.Equal("8002|Hardener 8|4:1|Use within 2 hours|8001|8002", string.Join("|", ratio.RatioID, ratio.RatioFirstAdditive, ratio.MixRatio, ratio.Messages.Single(), packaged, byDefault));
            // Making 8001 the user's default clears the flag on 8002 and changes the second out
            // value.
            search.UpdateMixRatioDefault("8001", key.UserId);
            Assert.Equal(0, search.GetMixRatioForAdditive(key, App, out packaged, out byDefault).Single().IsDefault);
            Assert.Equal("8001", byDefault);
        }
    }
}
