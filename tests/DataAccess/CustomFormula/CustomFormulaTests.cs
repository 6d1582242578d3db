/*
 * Integration tests of the custom formula data access classes against catalogue rows seeded by the
 * CustomCatalogue fixture. Most tests clone standard formula 6601 for a fresh user Guid. They then
 * drive header, detail, message, toner, search and usage calls on that clone. Outcomes are checked
 * either through the same calls or through direct SQL on the LANNERO tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MITEVEX.LANNERO.DataAccess;
using MITEVEX.LANNERO.DataAccess.Common;
using MITEVEX.LANNERO.Domain.Formula;
using MITEVEX.LANNERO.Domain.Formula.Recipe;
using Xunit;
using static Backend.Tests.DataAccess.CustomFormula.CustomCatalogue;

namespace Backend.Tests.DataAccess.CustomFormula
{
    /// <summary>
    /// Joining the CustomFormula collection makes xUnit build one CustomCatalogue before these
    /// tests and keeps them from running in parallel with each other.
    /// </summary>
    [Collection("CustomFormula")]
    public class CustomFormulaTests
    {
        static readonly ICustomFormulaHeaderDataAccess Header = new CustomFormulaHeaderDataAccess("en-US");
        /// <summary>
        /// Both are static and built with en-US, so only en-US formula messages are read.
        /// </summary>
        static readonly ICustomFormulaDetailDataAccess Detail = new CustomFormulaDetailDataAccess("en-US");

        static string Join<T>(IEnumerable<T> items, Func<T, object> show) => string.Join(" ", items.Select(show));

        /// <summary>
        /// Convert.ToString turns a NULL or missing result into an empty string, so a query that
        /// finds nothing gives "".
        /// </summary>
        static string Sql(string sql, int id) => Convert.ToString(Db.Scalar(sql, id));

        /// <summary>
        /// Renders a custom recipe as toner:rounded weight:order, sorted by order. For example, the
        /// clone of 6601 gives T661:300:1 T662:100:2.
        /// </summary>
        static string Recipe(int id) => Sql("SELECT GROUP_CONCAT(rex, ':', ROUND(act_wt), ':', ingred_order ORDER BY ingred_order SEPARATOR ' ') FROM LANNERO.custom_ingredient WHERE custom_master_id = @p0", id);

        [Fact]
        public void HeaderLookupsFollowBrandQualityPrefixAndPreferences()
        {
            Guid user = Guid.NewGuid();
            // Brand D is in the brand table but is expected to be left out here.
            Assert.Equal("BRC:Brand C", Join(Header.GetBrands(user, App), b => b.ID + ":" + b.Name));
            Assert.Equal("QC1 QC2", Join(Header.GetQualitiesByBrandID("BRC", user, App), q => q.ID));
            // Only LC1, the layer of the QC1 formula, is expected; LC2 belongs to the QC2 formula.
            Assert.Equal("LC1:Base C", Join(Header.GetApplicationLayers("BRC", "QC1"), l => l.ID + ":" + l.Name));
            Assert.Equal("RC", Join(Header.GetPrefixes("BRC", "QC1", user, App), p => p));
            // Each profit level of prefix RC shows as cost level:cost suffix.
            Assert.Equal("1:A 2:B 3:C", Join(Header.GetCostSuffixesForPrefix("BRC", "QC1", "RC", user, App), s => s.ID + ":" + s.Name));
            // Levels that share a cost code are both kept.
            Db.Scalar("REPLACE INTO LANNERO.profit_level VALUES ('BRD', 'QD1', 'RD', '1', 'A', 'BC', 15), ('BRD', 'QD1', 'RD', '2', 'A', 'BC', 50)");
            Assert.Equal("1:A 2:A", Join(Header.GetCostSuffixesForPrefix("BRD", "QD1", "RD", user, App), s => s.ID + ":" + s.Name));
            // The out values are the brand and quality names and the colour name Blue C of formula
            // 6601.
            Header.GetExistingFormulaHeaderInfo("BRC", "QC1", "6601", user, App, out var brand, out var quality, out var colour);
            Assert.Equal("Brand C|Basecoat C|Blue C", brand + "|" + quality + "|" + colour);

            // A user with paint quality preferences sees only those qualities.
            Db.Scalar("INSERT INTO LANNERO.pref_quality (user_id, application_id, quality_id) VALUES (@p0, @p1, 'QC2')", user, App);
            // The fresh user had no preference rows, so both qualities showed before this one was
            // added.
            Assert.Equal("QC2", Join(Header.GetQualitiesByBrandID("BRC", user, App), q => q.ID));
        }

        [Fact]
        public void CloneCopiesAStandardFormulaAndScratchStartsEmpty()
        {
            Guid user = Guid.NewGuid();
            // Clone returns the new custom formula's id, which the later calls use as their key.
            int id = Clone(user);
            var custom = Detail.GetCustomFormulaHeader(id.ToString(), App);
            // Cost level 2, suffix B, colour Blue C and layer name Base C come from standard
            // formula 6601's row. The clone is typed Custom and is not from scratch.
            Assert.Equal($"{id}|RC|6601|Blue C|Darker|Base C|2|B|Custom|False",
                string.Join("|", custom.Ufn, custom.Prefix, custom.FormulaNumber, custom.ColorDescription, custom.Reason, custom.ApplicationLayer, custom.CostSuffixID, custom.CostSuffix, custom.FormulaType, custom.IsFromScratch));
            Assert.Equal("T661:300:1 T662:100:2", Recipe(id));
            var standard = Detail.GetStandardFormulaHeader(id, App);
            Assert.Equal("6601|01|RC6601|Basecoat C|2020-02-03", string.Join("|", standard.Ufn, standard.AlternateNumber, standard.FormulaNumber, standard.Quality, standard.AlternateEffectiveDate.ToString("yyyy-MM-dd")));

            // This formula is added with no formula number and the sales number RC -7000. It is
            // expected to read back with number 7000, the from-scratch flag and no recipe rows.
            int scratch = Header.AddCustomFormula(new FormulaHeader("BRC", "QC1", "RC", null, "Green C", "New", "LC1", "1", "A", null) { SalesNumber = "RC -7000" }, "L", user, user, App);
            var header = Detail.GetCustomFormulaHeader(scratch.ToString(), App);
            Assert.True(header.IsFromScratch);
            Assert.Equal("Green C|7000|", header.ColorDescription + "|" + header.FormulaNumber + "|" + Recipe(scratch));
            // No standard formula 6699: nothing is cloned.
            Assert.Equal(0, Clone(user, "6699"));
        }

        [Fact]
        public void DetailEditsAreStoredAndCostCodeFollowsTheRecipe()
        {
            int id = Clone(Guid.NewGuid());
            // Only the two en-US messages come back, in their order; the fr-FR row is left out.
            Assert.Equal("Stir well|Use 2K clear", string.Join("|", Detail.GetStandardFormulaMessages(id, App)));
            Detail.ChangeApplicationLayer(id, "LC2");
            Detail.UpdateAlternateReason(id, "Lighter");
            Detail.UpdateColorDescription(id, "Sky C");
            Detail.ChangeUnitOfMeasure(id, "L");
            var header = Detail.GetCustomFormulaHeader(id.ToString(), App);
            // The unit of measure is checked directly in custom_master.
            Assert.Equal("LC2|Clear C|Lighter|Sky C|L", string.Join("|", header.ApplicationLayerID, header.ApplicationLayer, header.Reason, header.ColorDescription, Sql("SELECT uom FROM LANNERO.custom_master WHERE custom_master_id = @p0", id)));

            // Weights by toner, then weight and order by ingredient id.
            Detail.UpdateIngredient(new FormulaIngredient("T661", "S661", "White C", 4000) { GramWeight = 250 }, id.ToString(), App);
            int blue = Convert.ToInt32(Db.Scalar("SELECT custom_ingredient_id FROM LANNERO.custom_ingredient WHERE custom_master_id = @p0 AND rex = 'T662'", id));
            // The long constructor targets the T662 row by its custom_ingredient_id, passed last.
            // Going by the expected recipe, it sets weight 120 and order 0.
            Detail.UpdateCustomIngredients(new FormulaRecipe(0, null, new List<FormulaIngredient> { new FormulaIngredient("T662", "S662", "Blue C", 4000, 0, 0, 0, 0, false, 0, false, 0, 0, 120, 0, 0, 0, 0, "", 0, 0, 0, 0, blue) }, null));
            // Rows sort by order, so T662 at order 0 now comes first, while T661 kept its order
            // and took its new weight of 250.
            Assert.Equal("T662:120:0 T661:250:1", Recipe(id));

            // 250 g at 10 and 120 g at 20 a gallon cost 13.24 a gallon: suffix A (up to 15); blue alone costs 20: B.
            Assert.Equal("1:A 2:B 3:C", Join(Detail.GetCostCodes(id, App), s => s.ID + ":" + s.Name));
            Detail.CalculateCostCode(id, App);
            Assert.Equal("A", Detail.GetCustomFormulaHeader(id.ToString(), App).CostSuffix);
            Detail.DeleteCustomIngredient(Convert.ToInt32(Db.Scalar("SELECT custom_ingredient_id FROM LANNERO.custom_ingredient WHERE custom_master_id = @p0 AND rex = 'T661'", id)));
            Detail.CalculateCostCode(id, App);
            header = Detail.GetCustomFormulaHeader(id.ToString(), App);
            Assert.Equal("2:B", header.CostSuffixID + ":" + header.CostSuffix);
            // A suffix set by hand overrides the computed one, giving C although the recipe still
            // costs 20.
            Detail.SetCostCode(id, new CostSuffix("3", "C", ""), App);
            Assert.Equal("C", Detail.GetCustomFormulaHeader(id.ToString(), App).CostSuffix);

            Detail.DeleteCustomFormula(id, "Wrong colour", Guid.NewGuid());
            // After deletion, the header lookup no longer finds the formula and is expected to
            // throw NullReferenceException.
            Assert.Throws<NullReferenceException>(() => Detail.GetCustomFormulaHeader(id.ToString(), App));
        }

        [Fact]
        public void CustomMessagesAreReplaced()
        {
            int id = Clone(Guid.NewGuid());
            ICustomFormulaMessageDataAccess messages = new CustomFormulaMessageDataAccess();
            messages.UpdateCustomMessages(id, App, "Shake first");
            messages.UpdateCustomMessages(id, App, "Mix 5 minutes");
            // The second update replaces the first, so only one message is kept.
            Assert.Equal("Mix 5 minutes", Sql("SELECT message FROM LANNERO.custom_master WHERE custom_master_id = @p0", id));
        }

        [Fact]
        public void OnlyTonersNotInTheFormulaAreOfferedAndAddedLast()
        {
            int id = Clone(Guid.NewGuid());
            ICustomFormulaAddTonerDataAccess toners = new CustomFormulaAddTonerDataAccess();
            // T661 and T662 are already in the recipe, so the spare T663 must be the single toner
            // offered.
            var red = toners.GetAvailableToners(id, App).Single();
            // Density is printed in the invariant culture with trailing zeros trimmed, so the
            // scale of the stored value does not change the text.
            Assert.Equal("T663|Red C|1.05", red.IngredientRexNumber + "|" + red.ColorName + "|" + red.Density.ToString(System.Globalization.CultureInfo.InvariantCulture).TrimEnd('0'));
            red.GramWeight = 40;
            toners.AddToner(red, id, "BRC", "QC2", App);
            // Adding with quality QC2, which T663 is not registered under, is expected to leave
            // the recipe unchanged.
            Assert.Equal("T661:300:1 T662:100:2", Recipe(id));
            toners.AddToner(red, id, "BRC", "QC1", App);
            // With QC1 the toner is appended at order 3, one past the highest order of 2, and no
            // toners remain on offer.
            Assert.Equal("T661:300:1 T662:100:2 T663:40:3", Recipe(id));
            Assert.Empty(toners.GetAvailableToners(id, App));
        }

        [Fact]
        public void DeletingAFormulaRecordsWhoAndWhy()
        {
            Guid user = Guid.NewGuid();
            int id = Clone(user);
            ((ICustomFormulaSearchDataAccess)new CustomFormulaSearchDataAccess()).DeleteCustomFormula(id, "Duplicate", user);
            Assert.Throws<NullReferenceException>(() => Detail.GetCustomFormulaHeader(id.ToString(), App));
            // Deletion keeps the row, marked deleted_ind = 1 together with who deleted it and why.
            Assert.Equal("Duplicate", Db.Scalar("SELECT delete_reason FROM LANNERO.custom_master WHERE custom_master_id = @p0 AND who_deleted = @p1 AND deleted_ind = 1", id, user));
        }

        [Fact]
        public void UsagesTakeStandardOwnOrFreeTextMakes()
        {
            Guid user = Guid.NewGuid();
            int id = Clone(user);
            ICustomFormulaUsageDataAccess usages = new CustomFormulaUsageDataAccess();
            // Lists each usage as make:colour code:end year in id order. It uses the standard
            // make's name, or "own " plus the description of the user's own make.
            string Usages() => Sql("SELECT GROUP_CONCAT(CONCAT_WS(':', IFNULL(m.mfg_name, CONCAT('own ', c.mfg_desc)), u.mfg_cd, u.end_year) ORDER BY u.custom_usage_id SEPARATOR ' ') FROM LANNERO.custom_usage u LEFT JOIN LANNERO.manufacturer m ON m.mfg_id = u.mfg_id LEFT JOIN LANNERO.custom_mfg_master c ON c.custom_mfg_master_id = u.custom_mfg_master_id WHERE u.custom_master_id = @p0", id);

            // A make typed as free text becomes one of the user's own makes, listed with the standard ones.
            usages.AddCustomUsage(id, "Kit Car C", "KC1", "Kit Blue", "2019", "2021", "V1", user);
            // Typed as free text, Kit Car C became one of the user's own makes. It is returned in
            // the same list as standard make 6601 and flagged IsCustomManufacturer.
            var makes = usages.GetManufacturerList(user);
            var own = makes.Single(m => m.IsCustomManufacturer);
            var make = makes.Single(m => m.ID == "6601");
            Assert.Equal("Kit Car C|Make C|False", own.Name + "|" + make.Name + "|" + make.IsCustomManufacturer);
            // These overloads take an existing make object and need no user id.
            usages.AddCustomUsage(id, own, "KC2", "Kit Blue", "2020", "2022", "V2");
            usages.AddCustomUsage(id, make, "WC1", "Blue", "2015", "2018", "V3");
            Assert.Equal("own Kit Car C:KC1:2021 own Kit Car C:KC2:2022 Make C:WC1:2018", Usages());

            // The usage ids come in creation order: Kit Car C KC1, Kit Car C KC2, Make C WC1.
            var ids = Sql("SELECT GROUP_CONCAT(custom_usage_id ORDER BY custom_usage_id) FROM LANNERO.custom_usage WHERE custom_master_id = @p0", id).Split(',').Select(int.Parse).ToArray();
            // Updates may switch a usage between standard and own makes: ids[0] moves to Make C
            // and ids[2] to the own Kit Car C.
            usages.UpdateCustomUsage(ids[0], make, "WC2", "Blue", "2014", "2016", "V1");
            usages.UpdateCustomUsage(ids[2], own, "KC3", "Kit Blue", "2021", "2023", "V3");
            // A new free-text name creates another own make, while the existing name Kit Car C is
            // expected to be reused. The list below therefore holds each own make once.
            usages.UpdateCustomUsageWithOtherManufacturer(ids[1], "Van C", "VC1", "Van Blue", "2022", "2024", "V2", user);
            usages.UpdateCustomUsageWithOtherManufacturer(ids[2], "Kit Car C", "KC4", "Kit Blue", "2021", "2025", "V3", user);
            Assert.Equal("Make C:WC2:2016 own Van C:VC1:2024 own Kit Car C:KC4:2025", Usages());
            Assert.Equal("Kit Car C Van C", Join(usages.GetManufacturerList(user).Where(m => m.IsCustomManufacturer), m => m.Name));

            // Deleting a usage removes its row, so it drops out of the listing.
            usages.DeleteCustomUsage(ids[0]);
            Assert.Equal("own Van C:VC1:2024 own Kit Car C:KC4:2025", Usages());
        }

        [Fact]
        public void UsageOfACustomFormulaListsItsOwnVehicles()
        {
            Guid user = Guid.NewGuid();
            int id = Clone(user);
            ICustomFormulaUsageDataAccess usages = new CustomFormulaUsageDataAccess();
            usages.AddCustomUsage(id, "Kit Car C", "KC1", "Kit Blue", "2019", "2021", "V1", user);
            usages.AddCustomUsage(id, usages.GetManufacturerList(user).Single(m => m.ID == "6601"), "WC1", "Blue", "2015", "2018", "V3");
            // The lookup uses formula number RC6601 plus the custom formula id, with the
            // application id passed as text.
            var makes = ((IManufacturerWithColorCodesDataAccess)new ManufacturerWithColorCodesDataAccess()).GetManufacturers("RC6601", id, App.ToString());
            // Both the own make and the standard make come back, each with its usage's VIN code
            // and typed Custom.
            Assert.Equal("Kit Car C:V1:Custom Make C:V3:Custom", Join(makes, m => m.Name + ":" + m.VinCode + ":" + m.FormulaType));
        }
    }
}
