/*
 * Integration tests of login and settings data access against the database. Each test creates a
 * shop and adds employees with the password paint1, changing some rows by direct SQL. It then
 * checks sign-in, user settings, painter lists, application settings and the admin password reset.
 */
using System;
using System.Linq;
using MITEVEX.LANNERO.DataAccess;
using MITEVEX.LANNERO.Domain.Application;
using MITEVEX.LANNERO.Domain.User;
using Xunit;

namespace Backend.Tests.DataAccess
{
    public class AuthenticationDataAccessTests
    {
        private readonly IAuthenticationDataAccess _authentication = new AuthenticationDataAccess();

        /// <summary>
        /// Adds a painter under the shop's user id and finds the new id by login among the shop's
        /// employees. Single throws unless exactly one employee has that login.
        /// </summary>
        private static Guid AddEmployee(Shop shop, string login)
        {
            ((IEmployeeDataAccess)new EmployeeDataAccess()).AddEmployee(new Employee("Pat", "Painter", login, "paint1", null, false), shop.UserId, "US", "USD");
            return ((IEmployeeDataAccess)new EmployeeDataAccess()).GetEmployeeByCustomer(shop.UserId).Single(e => e.Login == login).UserId;
        }

        [Fact]
        public void LoginIsValidatedAndUserSettingsAreRead()
        {
            var shop = new Shop();
            var login = Db.NewName("p");
            var employeeId = AddEmployee(shop, login);
            // The timeout row is keyed by the shop's user id, yet the employee's settings are
            // expected to show 15 minutes.
            Db.Scalar("INSERT INTO employee_timeout (user_id, painter_timeout, isenabled) VALUES (@p0, 15, 1)", shop.UserId);

            // The upper-cased login must still validate.
            Assert.True(_authentication.ValidateUser(new UserCredentials(login.ToUpper(), "paint1"), out var userId, out _));
            Assert.Equal(employeeId, userId);
            Assert.False(_authentication.ValidateUser(new UserCredentials(login, "wrong1"), out var none, out _));
            // A failed check leaves the out user id as Guid.Empty.
            Assert.Equal(Guid.Empty, none);

            var settings = _authentication.GetUserSettings(userId, 1, "GRAM", "QUART");
            Assert.Equal(new[] { "Pat Painter", shop.Name, "USD" }, new[] { settings.FullName, settings.CompanyName, settings.CurrencyCode });
            Assert.False(settings.ScaleEnabled);
            Assert.Equal(TimeSpan.FromMinutes(15), settings.EmployeeTimeout.TimeoutLength);
            Assert.False(settings.FexSpectroEnabled);
            // Reading settings is expected to have stored the passed default unit GRAM in
            // pref_general for that user.
            Assert.Equal("GRAM", Db.Scalar("SELECT default_unit FROM pref_general WHERE user_id = @p0", userId));
            var admin = _authentication.GetAdminInfo(userId);
            Assert.Equal(shop.UserId, admin.UserId);
            // Settings carry the mix account id as a string and admin info carries it as a number;
            // the two must agree.
            Assert.Equal(settings.MixAccountId, admin.MixAccountId.ToString());
        }

        [Fact]
        public void DisabledEmployeeCannotSignInAndIsNoActivePainter()
        {
            var shop = new Shop();
            var enabled = Db.NewName("on");
            var disabledId = AddEmployee(shop, Db.NewName("off"));
            AddEmployee(shop, enabled);
            Db.Scalar("UPDATE customer_account_employee SET enabled = 0 WHERE user_id = @p0", disabledId);
            // The mix account id is read from the shop user's own settings.
            var mixAccountId = int.Parse(_authentication.GetUserSettings(shop.UserId, 1, "GRAM", "QUART").MixAccountId);

            // All three painter queries must list only the enabled employee.
            Assert.Equal(new[] { enabled }, _authentication.GetPainters(mixAccountId));
            Assert.Equal(new[] { enabled }, ((IChangeTechnicianDataAccess)new ChangeTechnicianDataAccess()).GetPainters(mixAccountId).Select(p => p.LoginName));
            Assert.Equal("Pat Painter", ((IAuthenticationUserControlDataAccess)new AuthenticationUserControlDataAccess()).GetPainters(mixAccountId).Single().PainterName);
            // The disabled employee is refused even with the right password.
            Assert.False(_authentication.ValidateUser(new UserCredentials(EmployeeLogin(disabledId), "paint1"), out _, out _));
        }

        private static string EmployeeLogin(Guid userId) => ((IEmployeeDataAccess)new EmployeeDataAccess()).GetEmployee(userId).Login;

        [Fact]
        public void ApplicationSettingsAreUpdatedAndRead()
        {
            IActivationDataAccess activation = new ActivationDataAccess();
            var key = Db.NewName("KEY-");

            // These are written through authentication access and read back through activation
            // access, so the write must be visible to the other class.
            _authentication.UpdateApplicationSettings(new ApplicationSettings(key, true, "COM3"));
            var settings = activation.GetApplicationSettings();
            Assert.Equal(new[] { key, "COM3" }, new[] { settings.LicenseKey, settings.SerialPort });
            Assert.True(settings.IsLoginAutomated);

            activation.UpdateLicenseKey(key + "2");
            ((IEmployeeDataAccess)new EmployeeDataAccess()).UpdateIsLoginAutomated(false);
            settings = activation.GetApplicationSettings();
            Assert.Equal(key + "2", settings.LicenseKey);
            Assert.False(settings.IsLoginAutomated);
        }

        [Fact]
        public void AdminPasswordIsReset()
        {
            var shop = new Shop();

            ((IActivationDataAccess)new ActivationDataAccess()).ResetAdminPassword(shop.UserId, "reset1");

            // The shop's main user name signs in with the new password and resolves to the shop's
            // user id.
            Assert.True(_authentication.ValidateUser(new UserCredentials(shop.Main.UserName, "reset1"), out var userId, out _));
            Assert.Equal(shop.UserId, userId);
        }
    }
}
