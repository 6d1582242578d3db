/*
 * Tests a shop's employee accounts through EmployeeDataAccess, along with the membership users
 * behind them and the profile calls. Each test makes a fresh Shop. The AddEmployee helper adds one
 * employee with a unique login and reads it back from the shop's employee list. Later steps
 * therefore work on the stored record, which carries its user id.
 */
using System;
using System.Linq;
using System.Web.Security;
using MITEVEX.LANNERO.DataAccess;
using MITEVEX.LANNERO.Domain.User;
using Xunit;

namespace Backend.Tests.DataAccess
{
    public class EmployeeDataAccessTests
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so each test gets its own data-access
        /// object.
        /// </summary>
        private readonly IEmployeeDataAccess _employees = new EmployeeDataAccess();

        private Employee AddEmployee(Shop shop, string password = "paint1")
        {
            var login = Db.NewName("p");
            // The helper fails the test unless the add reports Success.
            Assert.Equal(MembershipCreateStatus.Success, _employees.AddEmployee(new Employee("Pat", "Painter", login, password, null, false), shop.UserId, "US", "USD"));
            // Single on the new unique login finds exactly the employee just added.
            return _employees.GetEmployeeByCustomer(shop.UserId).Single(e => e.Login == login);
        }

        [Fact]
        public void EmployeeIsAddedListedUpdatedAndDeleted()
        {
            var shop = new Shop();
            var employee = AddEmployee(shop);
            Assert.True(employee.Enabled);
            // The stored password reads back as plain text and is compared directly.
            Assert.Equal("paint1", employee.Password);
            Assert.Equal(1, _employees.GetEmployeeCount(shop.UserId));

            employee.FirstName = "Paula";
            employee.Login = Db.NewName("q");
            employee.Password = "paint2";
            // Name, login and password change in one update. The checks below confirm the
            // membership login moved too, since the new login validates with the new password.
            _employees.UpdateEmployee(employee);

            var updated = _employees.GetEmployee(employee.UserId);
            Assert.Equal(new[] { "Paula", employee.Login, "paint2" }, new[] { updated.FirstName, updated.Login, updated.Password });
            Assert.True(Membership.ValidateUser(employee.Login, "paint2"));
            // Deleting removes both the employee row and the membership user.
            Assert.True(_employees.DeleteEmployee(employee.UserId) > 0);
            Assert.Empty(_employees.GetEmployeeByCustomer(shop.UserId));
            Assert.Null(Membership.GetUser(employee.Login));
        }

        [Fact]
        public void DuplicateLoginIsReportedWithoutAddingAnEmployee()
        {
            var shop = new Shop();

            // Uses the owner's login as the new employee's login.
            var status = _employees.AddEmployee(new Employee("Pat", "Twin", shop.Main.UserName, "paint1", null, false), shop.UserId, "US", "USD");

            Assert.Equal(MembershipCreateStatus.DuplicateUserName, status);
            // The failed add leaves no employee behind.
            Assert.Equal(0, _employees.GetEmployeeCount(shop.UserId));
        }

        [Fact]
        public void PasswordsAreUniqueInTheShopAndLoginsEverywhere()
        {
            var shop = new Shop();
            var first = AddEmployee(shop, "same11");
            var second = AddEmployee(shop, "other1");

            // The second employee may not take the first one's password, but the first may keep
            // its own. The user id argument leaves that user out of the check.
            Assert.False(_employees.VerifyUniqueEmployeePassword(shop.UserId, second.UserId, "same11"));
            Assert.True(_employees.VerifyUniqueEmployeePassword(shop.UserId, first.UserId, "same11"));
            Assert.False(((IMyProfileDataAccess)new MyProfileDataAccess()).VerifyUniqueEmployeePassword(second.UserId, "same11"));
            // Logins compare without regard to case, so the upper-cased login still counts as
            // taken.
            Assert.False(_employees.VerifyUniqueEmployeeLogin(shop.UserId, second.UserId, first.Login.ToUpper()));
            Assert.True(_employees.VerifyUniqueEmployeeLogin(shop.UserId, first.UserId, first.Login));
            // With Guid.Empty as the user id, nobody is left out of the check, and an unused login
            // is free.
            Assert.True(_employees.VerifyUniqueEmployeeLogin(shop.UserId, Guid.Empty, Db.NewName("new")));
        }

        [Fact]
        public void ScalePreferencesStartFromDefaultsOrTheOwner()
        {
            var shop = new Shop();
            var employee = AddEmployee(shop);
            // The owner gets default scale preferences first. A raw update then sets label_copies
            // to 3 so that the copy to the employee can be seen.
            _employees.InitializeDefaultScalePreferences(shop.UserId);
            Db.Scalar("UPDATE pref_scale SET label_copies = 3 WHERE user_id = @p0", shop.UserId);

            // Returns 1 for the one row copied from the owner.
            Assert.Equal(1, _employees.InitializeScalePreferences(employee.UserId, shop.UserId));

            Assert.Equal(3, Convert.ToInt32(Db.Scalar("SELECT label_copies FROM pref_scale WHERE user_id = @p0", employee.UserId)));
            var country = _employees.GetUserCountryInfo(employee.UserId);
            // Country and currency come from the values AddEmployee passed.
            Assert.Equal("US/USD", country.CountryCode + "/" + country.CurrencyCode);
        }

        [Fact]
        public void MyProfileReadsAndUpdatesOwnerAndEmployee()
        {
            IMyProfileDataAccess profiles = new MyProfileDataAccess();
            var shop = new Shop();
            var employee = AddEmployee(shop);

            // The role text selects owner or employee handling for both reading and updating.
            var owner = profiles.GetMyProfile(shop.UserId, "ADMINISTRATOR");
            owner.Name = "Renamed Shop";
            profiles.UpdateMyProfile(owner, "ADMINISTRATOR");
            employee.LastName = "Brush";
            profiles.UpdateMyProfile(employee, "EMPLOYEE");

            // The owner's login and password come back unchanged after the name update.
            Assert.Equal(new[] { "Renamed Shop", shop.Main.UserName, "owner1" }, new[] { profiles.GetMyProfile(shop.UserId, "ADMINISTRATOR").Name, owner.Login, owner.Password });
            Assert.Equal("Brush", profiles.GetMyProfile(employee.UserId, "EMPLOYEE").LastName);
        }
    }
}
