/*
 * Tests the per-user preference data-access classes against a shared catalogue of rows.
 * PreferencesCatalogue writes that catalogue once. The collection definition makes every test in
 * the Preferences collection share it and run one after another, not in parallel. Each test gets a
 * new random user id, so preference rows from different tests never meet. App 7 keeps them apart
 * from other applications. Results are mostly read back as one joined string and compared whole.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MITEVEX.LANNERO.DataAccess;
using MITEVEX.LANNERO.Domain.Formula.EnvironmentalInfo;
using MITEVEX.LANNERO.Domain.Preferences;
using Xunit;

namespace Backend.Tests.DataAccess.Preferences
{
    // Catalogue rows of the preference tests, ids with I7 or 7xxx: brand BI7 with qualities QI7A/QI7B,
    // clear PI7 and additive HI7, colour ratios 7101 (catalogue default) and 7102, clearcoat ratio 7103
    // of category CI7, container size 71, currency XI7, toner SI7.
    public class PreferencesCatalogue
    {
        /// <summary>
        /// REPLACE lets the catalogue be written again on every run. The messages of ratio 7101 are
        /// deleted first so a rerun does not add them twice. The yy-7 message is there to show that
        /// only the requested culture is read.
        /// </summary>
        public PreferencesCatalogue()
        {
            Db.Scalar(@"USE LANNERO;
REPLACE INTO brand VALUES ('BI7', 'Brand 7');
REPLACE INTO quality (ql_cd, brd_id, quality_name, formula_prefix) VALUES ('QI7A', 'BI7', 'Base 7', 'A7'), ('QI7B', 'BI7', 'Clear 7', 'B7');
REPLACE INTO product (product_id, product_name, brand_id, is_additive) VALUES ('PI7', 'Clear 7', 'BI7', 0), ('HI7', 'Hardener 7', 'BI7', 1);
REPLACE INTO product_category VALUES ('CI7', 'Clearcoat 7', 4.5);
REPLACE INTO mix_ratio (ratio_id, product_id, brand_id, category_id, additive_1, mix_ratio, is_default) VALUES (7101, 'PI7', 'BI7', NULL, 'HI7', '4:1', 1),
  (7102, 'PI7', 'BI7', NULL, 'HI7', '2:1', 0), (7103, 'PI7', 'BI7', 'CI7', 'HI7', '3:1', 0);
DELETE FROM mix_ratio_message WHERE ratio_id = 7101;
INSERT INTO mix_ratio_message (ratio_id, culture, message) VALUES (7101, 'xx-7', 'Stir'), (7101, 'xx-7', 'Wait'), (7101, 'yy-7', 'Remuer');
REPLACE INTO container_size VALUES (71, 7, 'Quart 7', 0.25, 1);
REPLACE INTO currency VALUES ('XI7', 'Seven Dollar');
REPLACE INTO ingredient (rex, sls_no, name, gal_gram_wt) VALUES ('TI7', 'SI7', 'Toner 7', 3785.41);");
        }
    }

    /// <summary>
    /// Ties the catalogue fixture to the collection name, so xUnit builds it once for all tests
    /// marked with that collection.
    /// </summary>
    [CollectionDefinition("Preferences")]
    public class PreferencesCollection : ICollectionFixture<PreferencesCatalogue>
    {
    }

    [Collection("Preferences")]
    public class PreferencesDataAccessTests
    {
        /// <summary>
        /// Application id for every preference row here. App + 1 is used to show that rows stay
        /// with their application.
        /// </summary>
        private const int App = 7;
        /// <summary>
        /// New for each test, because xUnit builds a new class instance per test.
        /// </summary>
        private readonly Guid _user = Guid.NewGuid();

        [Fact]
        public void QualityPreferencesAreKeptPerUserAndGroupedByBrand()
        {
            IBrandQualityPreferencesDataAccess qualities = new BrandQualityPreferencesDataAccess();
            // Quality ids go in as one comma-separated string, and a space after the comma is
            // accepted.
            qualities.AddQualityPreferences("QI7A, QI7B", _user, App);
            qualities.DeleteQualityPreferences("QI7B", _user, App);
            var brand = qualities.GetBrandQualityPreferences(_user, App).Single(b => b.BrandID == "BI7");
            // Every quality of the brand is listed, checked or not. QI7B was deleted, so it shows
            // False.
            Assert.Equal("Brand 7 QI7A:Base 7:A7:True QI7B:Clear 7:B7:False", brand.BrandName + " " +
                string.Join(" ", brand.QualityList.Select(q => q.QualityID + ":" + q.QualityName + ":" + q.FormulaPrefixes + ":" + q.IsChecked)));
            // The same user under another application has nothing checked.
            Assert.False(qualities.GetBrandQualityPreferences(_user, App + 1).Single(b => b.BrandID == "BI7").QualityList[0].IsChecked);
        }

        [Fact]
        public void MixAdditivePreferencesListAdditivesOnly()
        {
            IMixAdditivePreferencesDataAccess additives = new MixAdditivePreferencesDataAccess();
            // Only HI7, the product flagged as an additive, appears; the clear PI7 does not.
            Func<string> read = () => string.Join(" ", additives.GetMixAdditivePreferences(_user, App).Single(b => b.BrandID == "BI7")
                .MixAdditivesPreferencesList.Select(p => p.ProductID + ":" + p.ProductName + ":" + p.IsChecked));
            additives.AddMixAdditivePreferences("HI7", _user, App);
            Assert.Equal("HI7:Hardener 7:True", read());
            additives.DeleteMixAdditivePreferences("HI7", _user, App);
            Assert.Equal("HI7:Hardener 7:False", read());
        }

        /// <summary>
        /// Formats each colour ratio of PI7 as its id, then "+" if the user has it active or "-" if
        /// not, then "*" if it is the default. For example, "7101+*" is active and the default.
        /// </summary>
        private string ColourRatios() =>
            string.Join(" ", ((IMixRatioColorPreferencesDataAccess)new MixRatioColorPreferencesDataAccess("xx-7")).GetMixRatioColorPreferences(_user, App)
                .Single(b => b.BrandID == "BI7").ProductList.Single().RatioList.Select(r => r.RatioID + (r.IsActive ? "+" : "-") + (r.IsDefault == 1 ? "*" : "")));

        [Fact]
        public void ColourRatioPreferencesKeepRatiosWithTheirMessages()
        {
            IMixRatioColorPreferencesDataAccess colour = new MixRatioColorPreferencesDataAccess("xx-7");
            // Delete takes no application id.
            colour.AddMixRatioPreferences("7101,7102", _user, App);
            colour.DeleteMixRatioPreferences("7102", _user);
            // 7101 stays active and shows the catalogue default; 7102 was removed.
            Assert.Equal("7101+* 7102-", ColourRatios());
            var ratio = colour.GetMixRatioColorPreferences(_user, App).Single(b => b.BrandID == "BI7").ProductList.Single().RatioList[0];
            // Messages come only for the culture given to the constructor, here joined as
            // Stir|Wait, so the yy-7 text is left out.
            Assert.Equal("HI7 4:1 Stir|Wait", ratio.RatioFirstAdditive + " " + ratio.MixRatio + " " + string.Join("|", ratio.Messages));
        }

        [Fact]
        public void UsersDefaultRatioReplacesTheCataloguesUntilDropped()
        {
            IMixRatioColorPreferencesDataAccess colour = new MixRatioColorPreferencesDataAccess("xx-7");
            // Passing 1 makes 7102 the user's default. It replaces the catalogue default, so 7101
            // loses its star even though no ratio is active.
            colour.UpdateMixRatioPreferences("7102", _user, 1);
            Assert.Equal("7101- 7102-*", ColourRatios());
            // Choosing 7101 moves the single default back to it.
            colour.UpdateMixRatioPreferences("7101", _user, 1);
            Assert.Equal("7101-* 7102-", ColourRatios());
            // Dropping the user's default with 0 leaves 7101 starred, because it is the catalogue
            // default.
            colour.UpdateMixRatioPreferences("7101", _user, 0);
            Assert.Equal("7101-* 7102-", ColourRatios());
        }

        [Fact]
        public void UndercoatClearcoatRatioPreferencesAreGroupedByCategory()
        {
            // These ratios are grouped by category, so 7103 of CI7 appears here and not in the
            // colour list, whose ratios have no category.
            IMixRatioUndercoatClearcoatPreferencesDataAccess staple = new MixRatioUndercoatClearcoatPreferencesDataAccess("xx-7");
            staple.AddMixRatioPreferences("7103", _user, App);
            staple.UpdateMixRatioPreferences("7103", _user, 1);
            var category = staple.GetUndercoatClearcoatMixRatioPreferences(_user, App).Single(c => c.CategoryID == "CI7");
            var ratio = category.ProductList.Single().RatioList.Single();
            // IsDefault is 1 because of the update call above.
            Assert.Equal("Clearcoat 7 PI7 7103 True 1", string.Join(" ", category.CategoryName, category.ProductList[0].ProductID, ratio.RatioID, ratio.IsActive, ratio.IsDefault));
            staple.DeleteMixRatioPreferences("7103", _user);
            // After deletion the ratio is still listed under its category, only inactive.
            Assert.False(staple.GetUndercoatClearcoatMixRatioPreferences(_user, App).Single(c => c.CategoryID == "CI7").ProductList[0].RatioList[0].IsActive);
        }

        [Fact]
        public void RatioListsLongerThanOneChunkAreAllSavedAndDeleted()
        {
            // Adds a thousand ratios, 710000 to 710999, from the MariaDB sequence table, in a
            // category used only by this test.
            Db.Scalar("REPLACE INTO LANNERO.mix_ratio (ratio_id, product_id, brand_id, category_id, mix_ratio) SELECT seq, 'PI7', 'BI7', 'CI7X', '1:1' FROM LANNERO.seq_710000_to_710999");
            // One string of 1000 ids. The counts below require every id to be saved and then
            // deleted.
            string list = string.Join(",", Enumerable.Range(710000, 1000));
            Func<object> kept = () => Db.Scalar("SELECT COUNT(*) FROM LANNERO.pref_ratios WHERE user_id = @p0", _user);
            try
            {
                IMixRatioUndercoatClearcoatPreferencesDataAccess staple = new MixRatioUndercoatClearcoatPreferencesDataAccess("xx-7");
                staple.AddMixRatioPreferences(list, _user, App);
                Assert.Equal(1000L, kept());
                staple.DeleteMixRatioPreferences(list, _user);
                Assert.Equal(0L, kept());
            }
            finally
            {
                // Removes these catalogue rows even when an assertion fails, so other tests in the
                // collection do not see them.
                Db.Scalar("DELETE FROM LANNERO.mix_ratio WHERE ratio_id BETWEEN 710000 AND 710999");
            }
        }

        [Fact]
        public void ProductCostIsAddedUpdatedAndDeleted()
        {
            IProductCostManagementDataAccess costs = new ProductCostManagementDataAccess();
            Func<string> read = () => costs.GetProductCosts(_user, App).Where(c => c.ProductNo == "PI7")
                .Select(c => c.ProductContainerSize + " " + c.ProductCost + " " + c.IsChecked + " " + c.IsAdditive).Single();
            // Before any save, the product lists with no size, zero cost and both flags False.
            Assert.Equal(" 0.0000 False False", read());
            costs.SaveProductCost(new ProductCostManagement("PI7", "Clear 7", "71", 12m, true, false, true), _user, App, 48m);
            Assert.Equal("71 12.0000 True True", read());
            // Saving again for the same product changes the cost to 13.5 and keeps a single row,
            // as the reader's Single requires.
            costs.SaveProductCost(new ProductCostManagement("PI7", "Clear 7", "71", 13.5m, true, true, false), _user, App, 54m);
            Assert.Equal("71 13.5000 True True", read());
            // Delete returns the product to its unsaved state.
            costs.DeleteProductCosts(new ProductCostManagement("PI7", "Clear 7", "71", 0m, true, true, false), _user, App);
            Assert.Equal(" 0.0000 False False", read());

            // Size 71 is the only container size for application 7.
            Assert.Equal("Quart 7", costs.GetContainerSizes(_user, App).Single().SizeName);
            var size = costs.GetContainerSizeById(71, App);
            // Volume reads with six decimals, and DensityRequired is True from the catalogue's
            // last column.
            Assert.Equal("0.250000 True", size.VolumeInGallon + " " + size.DensityRequired);
            // Size 71 belongs to application 7 only, so App + 1 gets null.
            Assert.Null(costs.GetContainerSizeById(71, App + 1));
            // The factor is the toner's gal_gram_wt, looked up by sls_no SI7.
            Assert.Equal(3785.41m, costs.GetConversionFactor("SI7"));
        }

        [Fact]
        public void RefinishHoursSettingsFallBackToTheCategoryDefault()
        {
            IRefinishHoursSettingsDataAccess refinish = new RefinishHoursSettingsDataAccess("xx-7");
            Func<string> read = () => refinish.GetRefinishHourSettings(_user).Where(s => s.CategoryCode == "CI7")
                .Select(s => s.CategoryDescription + " " + s.Required + " " + s.OuncesPerRefinishHour).Single() + " " + refinish.IsSettingEnabled(_user);
            // Before any save, CI7 is not required and uses the category's own 4.5 ounces per
            // refinish hour, and the setting is off.
            Assert.Equal("Clearcoat 7 False 4.5 False", read());
            // Returns 1 for the one category saved.
            Assert.Equal(1, refinish.SaveSettings(new List<RefinishHoursSettings> { new RefinishHoursSettings("CI7", "", true, 6.25) }, _user));
            refinish.UpdateEnabledSetting(_user, true);
            Assert.Equal("Clearcoat 7 True 6.25 True", read());
            // A category given twice fails on the second insert, and nothing of the save stays.
            Assert.ThrowsAny<Exception>(() => refinish.SaveSettings(new List<RefinishHoursSettings> { new RefinishHoursSettings("CI7", "", false, 7), new RefinishHoursSettings("CI7", "", false, 8) }, _user));
            // The failed save left the earlier settings as they were.
            Assert.Equal("Clearcoat 7 True 6.25 True", read());
            // Saving an empty list clears the user's settings, so CI7 falls back to 4.5.
            refinish.SaveSettings(new List<RefinishHoursSettings>(), _user);
            refinish.UpdateEnabledSetting(_user, false);
            Assert.Equal("Clearcoat 7 False 4.5 False", read());
        }

        [Fact]
        public void VocSwitchesAreOffUntilSet()
        {
            IVocManagementDataAccess voc = new VocManagementDataAccess();
            // Getters and setters are in the same order: management, spray booth, vehicle
            // category, product category.
            var get = new Func<Guid, int, bool>[] { voc.GetVocManagementPreference, voc.GetVocSprayBoothPreference, voc.GetVocVehicleCategoryPreference, voc.GetVocProductCategoryPreference };
            var set = new Func<Guid, int, bool, int>[] { voc.UpdateVocManagementPreference, voc.UpdateVocSprayBoothPreference, voc.UpdateVocVehicleCategoryPreference, voc.UpdateVocProductCategoryPreference };
            // Setting one switch leaves the other three off.
            Assert.Equal(1, set[2](_user, App, true));
            Assert.Equal("False False True False", string.Join(" ", get.Select(g => g(_user, App))));
            // Each update returns 1, giving 4 in total.
            Assert.Equal(4, set.Sum(s => s(_user, App, true)));
            // Turning management off leaves the other three on, so each switch stands alone.
            set[0](_user, App, false);
            Assert.Equal("False True True True", string.Join(" ", get.Select(g => g(_user, App))));
        }

        [Fact]
        public void VocListsKeepOneDefaultAndHideDeletedItems()
        {
            IVocManagementDataAccess voc = new VocManagementDataAccess();
            // The same checks run for spray booths, vehicle categories and product categories.
            CheckVocList(voc.InsertVocSprayBooth, voc.GetVocSprayBoothList, voc.UpdateVocSprayBooth, voc.MakeDefaultVocSprayBooth, voc.DeleteVocSprayBooth);
            CheckVocList(voc.InsertVocVehicleCategory, voc.GetVocVehicleCategoryList, voc.UpdateVocVehicleCategory, voc.MakeDefaultVocVehicleCategory, voc.DeleteVocVehicleCategory);
            CheckVocList(voc.InsertVocProductCategory, voc.GetVocProductCategoryList, voc.UpdateVocProductCategory, voc.MakeDefaultVocProductCategory, voc.DeleteVocProductCategory);
        }

        private void CheckVocList(Func<Guid, int, string, int> insert, Func<Guid, int, List<VocManagementCategory>> list,
            Func<Guid, int, int, string, int> update, Action<Guid, int, string> makeDefault, Func<Guid, int, string, int> delete)
        {
            Func<string> read = () => string.Join(" ", list(_user, App).Select(i => i.Name + (i.IsDefault ? "*" : "")));
            // Three inserts with one repeated name return 2 in total, so the repeated name adds no
            // item.
            Assert.Equal(2, insert(_user, App, "B") + insert(_user, App, "A") + insert(_user, App, "A"));
            // The list is ordered by name, so a is the A item and b the B item.
            string a = list(_user, App)[0].ID, b = list(_user, App)[1].ID;
            makeDefault(_user, App, a);
            // Making b the default takes the star from a, so only one item is ever the default.
            makeDefault(_user, App, b);
            // Update takes the id as an int and renames A to C.
            Assert.Equal(1, update(_user, App, int.Parse(a), "C"));
            Assert.Equal("B* C", read());
            Assert.Equal(1, delete(_user, App, b));
            // A second delete of the same item returns 0.
            Assert.Equal(0, delete(_user, App, b));
            // Making a deleted item the default does not bring it back into the list.
            makeDefault(_user, App, b);
            Assert.Equal("C", read());
            // Items are kept per application.
            Assert.Empty(list(_user, App + 1));
        }

        [Fact]
        public void CurrencyNameIsTheGivenOrTheUsersCurrency()
        {
            // The user is its own parent and carries currency XI7.
            Db.Scalar("INSERT INTO LANNERO.lannero_users (userid, parent_userid, currency_code) VALUES (@p0, @p0, 'XI7')", _user);
            IFormulaDetailsDataAccess details = new FormulaDetailsDataAccess();
            // A given currency code is described even for an unknown user.
            Assert.Equal("Seven Dollar", details.GetCurrencyDescription("XI7", Guid.NewGuid()));
            // An empty code falls back to the user's currency.
            Assert.Equal("Seven Dollar", details.GetCurrencyDescription("", _user));
            // An unknown code gives empty text, not the user's currency.
            Assert.Equal("", details.GetCurrencyDescription("XXX", _user));
        }
    }
}
