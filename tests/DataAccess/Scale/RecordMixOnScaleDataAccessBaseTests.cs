/*
 * Reads, through a RecordMixDataAccess, the painters and user names of a mix account, the header
 * of a clear ratio, the refinish hours already given to a repair order, and a user's VOC switches,
 * lists and refinish hours factors. Each test writes its own user, shop or catalogue rows before
 * it reads, so the results depend only on those rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MITEVEX.LANNERO.DataAccess;
using MITEVEX.LANNERO.Domain.Preferences;
using MITEVEX.LANNERO.Domain.User;
using Xunit;

namespace Backend.Tests.DataAccess.Scale
{
    // The shared lookups of MixOnScaleDataAccess and RecordMixDataAccess.
    [Collection("Scale")]
    public class RecordMixOnScaleDataAccessBaseTests
    {
        private readonly RecordMixDataAccess _data = new RecordMixDataAccess("en-US");

        [Fact]
        public void PaintersOfTheMixAccountAndAUsersNameAreRead()
        {
            var shop = new ScaleShop();
            var login = Db.NewName("p");
            ((IEmployeeDataAccess)new EmployeeDataAccess()).AddEmployee(new Employee("Pat", "Painter", login, "paint1", null, false), shop.UserId, "US", "USD");

            // Single, because the account's painters are its employees and the owner is not
            // listed, unlike in the mix history's painter list.
            var painter = _data.GetPainters(shop.MixAccountId).Single();

            Assert.Equal($"{shop.MixAccountId} Pat Painter {login}", $"{painter.MixAccountID} {painter.PainterName} {painter.LoginName}");
            Assert.Equal("Pat Painter", _data.GetUserName(painter.UserID));
            // Names are found for employees and for the shop owner alike.
            Assert.Equal("Olga Owner", _data.GetUserName(shop.UserId));
        }

        [Fact]
        public void UndercoatClearcoatHeaderComesFromTheMixRatio()
        {
            ScaleCatalogue.Load();

            var header = _data.GetUndercoatClearcoatHeader(9001, 1);

            Assert.Equal("B9 P9 Clear 9 CC", $"{header.BrandID} {header.SalesNumber} {header.ColorDescription} {header.CategoryCode}");
            // A ratio missing from the catalogue throws rather than giving null.
            Assert.Throws<NullReferenceException>(() => _data.GetUndercoatClearcoatHeader(9999998, 1));
        }

        [Fact]
        public void RefinishHoursGivenToARepairOrderAreListedFromQueueAndHistory()
        {
            var shop = new ScaleShop();
            var ro = Db.NewName("RO");
            var mix = ScaleShop.NewMix("S1", ro);
            mix.RefinishHours = 2.5m;
            new MixOnScaleDataAccess("en-US").AddMix(mix, shop.MixAccountId);
            new MixOnScaleDataAccess("en-US").AddMix(mix, shop.MixAccountId);
            shop.Record(mix);
            shop.Record(mix);
            // The second queued mix stands for the one being edited.
            var current = shop.QueuedIds()[1];

            var rows = _data.GetRefinishHoursSettingsForRoNumber(ro, current, shop.UserId);

            // The queue row counts one use, the other queued mix, so the current one is left out;
            // the history row counts both recorded mixes.
            Assert.Equal("1 2.50 1 Olga Owner|0 2.50 2 Olga Owner", string.Join("|", rows.OrderByDescending(r => r.IsMixQueue).Select(r => $"{r.IsMixQueue} {r.RefinishHours} {r.UseCount} {r.QueueOwner}")));
            // Another user sees nothing for the same repair order.
            Assert.Empty(_data.GetRefinishHoursSettingsForRoNumber(ro, current, Guid.NewGuid()));
        }
        [Fact]
        public void VocSwitchesAndListsAndRefinishHoursFactorsOfTheUserAreRead()
        {
            var user = Guid.NewGuid();
            IVocManagementDataAccess voc = new VocManagementDataAccess();
            voc.UpdateVocManagementPreference(user, 1, true);
            voc.InsertVocProductCategory(user, 1, "Bumpers");
            voc.InsertVocProductCategory(user, 1, "Old");
            // Deleting only marks the category: "Old" is still listed, with IsDeleted true.
            voc.DeleteVocProductCategory(user, 1, voc.GetVocProductCategoryList(user, 1).Single(c => c.Name == "Old").ID);
            // Category C9 gets a default conversion factor of 12.5, and the user then sets an
            // enabled adjustment of 20.
            Db.Scalar("REPLACE INTO LANNERO.product_category VALUES ('C9', 'Clear 9', 12.5)");
            ((IRefinishHoursSettingsDataAccess)new RefinishHoursSettingsDataAccess("en-US")).SaveSettings(new List<RefinishHoursSettings> { new RefinishHoursSettings("C9", "Clear 9", true, 20) }, user);

            // The preference written above turned on VOC management only.
            Assert.Equal("True False", _data.IsVocManagementEnabled(user, 1) + " " + _data.IsVocSprayBoothEnabled(user, 1));
            Assert.Equal("Bumpers:False Old:True", string.Join(" ", _data.GetVocProductCategoryList(user, 1).Select(c => c.Name + ":" + c.IsDeleted)));
            Assert.Empty(_data.GetVocSprayBoothList(user, 1));
            Assert.Equal("True False", _data.IsRefinishHoursSettingEnabledForCategory(user, "C9") + " " + _data.IsRefinishHoursSettingEnabledForCategory(Guid.NewGuid(), "C9"));
            // A user without settings falls back to the default factor of 12.5.
            Assert.Equal("12.50 20.00 12.50", $"{_data.GetRefinishHoursCategoryDefaultConversionFactor("C9"):0.00} {_data.GetRefinishHoursCategoryUserAdjustmentFactor(user, "C9"):0.00} {_data.GetRefinishHoursCategoryUserAdjustmentFactor(Guid.NewGuid(), "C9"):0.00}");
        }
    }
}
