/*
 * Exercises the membership provider and role provider set up for the test host, reached through
 * the static Membership and Roles classes, against a database that the Db helper seeds and
 * queries. A child account is tied to a main account by the main account's ProviderUserKey, so
 * most tests first create that pair and then check group lookups, password and login uniqueness,
 * renames and password changes. One test seeds an HR employee row and follows its migration at
 * first sign-in, and another writes role rows by SQL before checking group roles.
 */
using System;
using System.Linq;
using System.Web.Security;
using Backend.Tests.DataAccess;
using MITEVEX.LANNERO.Providers;
using Xunit;

namespace Backend.Tests.Providers
{
    public class FeMembershipProviderTests
    {
        /// <summary>
        /// The cast throws InvalidCastException if the configured membership provider is of another
        /// type.
        /// </summary>
        private static FeMembershipProvider Provider => (FeMembershipProvider)Membership.Provider;

        /// <summary>
        /// Each main account gets the password "secret1"; asserting Success here makes a failed
        /// creation stop the test at this point rather than at a later lookup.
        /// </summary>
        private static MembershipUser NewMainAccount(string custKey = "4711")
        {
            var name = Db.NewName("main");
            var user = Provider.CreateMainAccountUser(name, "secret1", "Ann", "Main", null, custKey, "Body Shop", out var status, "US", "USD");
            Assert.Equal(MembershipCreateStatus.Success, status);
            return user;
        }

        /// <summary>
        /// The child is linked to its group by the main account's key cast to Guid.
        /// </summary>
        private static MembershipUser NewChild(MembershipUser main, string password = "child11")
        {
            var child = Provider.CreateChildUser(Db.NewName("Child"), password, null, "Bob", "Painter", null, (Guid)main.ProviderUserKey, out var status, "US", "USD");
            Assert.Equal(MembershipCreateStatus.Success, status);
            return child;
        }

        [Fact]
        public void MainAccountUserCarriesNamesAndCompany()
        {
            var main = NewMainAccount();

            var user = Provider.GetUser(main.UserName);

            Assert.Equal("Ann Main", user.FullName);
            Assert.Equal("Body Shop", user.CompanyName);
            Assert.True(Membership.ValidateUser(main.UserName, "secret1"));
            Assert.False(Membership.ValidateUser(main.UserName, "wrong11"));
            // Reusing the main account's name reports DuplicateUserName even though the parent key
            // is a fresh Guid that belongs to no account.
            Provider.CreateChildUser(main.UserName, "secret2", null, "X", "Y", null, Guid.NewGuid(), out var duplicate, "US", "USD");
            Assert.Equal(MembershipCreateStatus.DuplicateUserName, duplicate);
        }

        [Fact]
        public void ChildUsersBelongToTheMainAccount()
        {
            var main = NewMainAccount();
            var child = NewChild(main);
            var mainKey = (Guid)main.ProviderUserKey;

            var users = Provider.GetChildUsers(mainKey).Cast<FeMembershipUser>().ToList();

            // The main account comes first and the child second, and the child's name comes back
            // lowercased while the main account's name comes back as created.
            Assert.Equal(new[] { main.UserName, child.UserName.ToLower() }, users.Select(u => u.UserName));
            Assert.Equal("Bob Painter", users[1].FullName);
            // Given the child's key and the main key, GetRelatedUser returns the main account.
            Assert.Equal(main.UserName, Provider.GetRelatedUser((Guid)child.ProviderUserKey, mainKey).UserName);
            Assert.True(Provider.IsUserNameRelatedToMainAccount(child.UserName.ToLower(), mainKey));
            Assert.False(Provider.IsUserNameRelatedToMainAccount(Db.NewName("x"), mainKey));
        }

        [Fact]
        public void PasswordsAreUniqueWithinTheGroup()
        {
            var main = NewMainAccount();
            var child = NewChild(main, "shared1");
            var mainKey = (Guid)main.ProviderUserKey;

            // The third argument names the user whose own password is ignored: "shared1" is taken
            // by the child, so it is not unique for the main account, yet it is unique for the
            // child itself and "other11" is unique for anyone.
            Assert.False(Provider.ValidateUniquePassword(mainKey, "shared1", main.UserName));
            Assert.True(Provider.ValidateUniquePassword(mainKey, "shared1", child.UserName.ToLower()));
            Assert.True(Provider.ValidateUniquePassword(mainKey, "other11", main.UserName));
            // The password lookup stays within the group and yields null when no member has the
            // password.
            Assert.Equal(child.UserName.ToLower(), Provider.GetUserByPassword(mainKey, "shared1").UserName);
            Assert.Null(Provider.GetUserByPassword(mainKey, "nobody1"));
            // With the lookup above these make five checks, maxInvalidPasswordAttempts; none may count as a failed sign-in.
            for (var i = 0; i < 4; i++)
                Provider.ValidateUniquePassword(mainKey, "other11", main.UserName);
            // The child can still sign in, so the checks above did not lock the account.
            Assert.True(Provider.ValidateUser(child.UserName, "shared1"));
        }

        [Fact]
        public void LoginIsUniqueOnlyWhenNobodyHasIt()
        {
            // Two main accounts under different customer keys.
            var main = NewMainAccount("4711");
            NewMainAccount("4712");

            Assert.True(Provider.ValidateUniqueLogin(Db.NewName("free"), "4711"));
            // A name held under customer key 4711 is not unique for 4712, so the check spans every
            // customer.
            Assert.False(Provider.ValidateUniqueLogin(main.UserName, "4712"));
        }

        [Fact]
        public void ActiveHrEmployeeIsMigratedAtFirstLogin()
        {
            var eid = Db.NewName("E");
            // The employee exists only in hr_employees, with the password "first11" and country
            // "CA".
            Db.Scalar("INSERT INTO hr_employees (employee_eid, password, first_name, last_name, company_email, country_code, is_active) VALUES (@p0, 'first11', 'Eve', 'Hr', 'eve@example.com', 'CA', 1)", eid);

            Assert.True(Provider.IsActiveEmployee(eid));
            Assert.False(Provider.IsActiveEmployee(Db.NewName("E")));
            Assert.False(Provider.ValidateUser(Db.NewName("E"), "first11"));
            // The password comparison is case sensitive: "First11" fails.
            Assert.False(Provider.ValidateUser(eid, "First11"));
            // The first successful sign-in creates the lannero_users row that GetUser and the
            // currency query below read.
            Assert.True(Provider.ValidateUser(eid, "first11"));

            var user = Provider.GetUser(eid);
            Assert.Equal("Eve Hr", user.FullName);
            Assert.Equal("MITEVEX", user.CompanyName);
            // The currency "CAD" follows from the seeded country code "CA".
            Assert.Equal("CAD", Db.Scalar("SELECT currency_code FROM lannero_users WHERE employee_eid = @p0", eid));
            // Signing in again after the migration must still succeed.
            Assert.True(Provider.ValidateUser(eid, "first11"));
        }

        [Fact]
        public void NamesLoginAndPasswordCanBeChanged()
        {
            var main = NewMainAccount();
            var key = (Guid)main.ProviderUserKey;
            var newName = Db.NewName("renamed");

            Provider.UpdateName(key, "Cleo", "New");
            // The rename succeeds once; the second call fails because the old name no longer
            // exists.
            Assert.True(Provider.ChangeUserName(main.UserName, newName));
            Assert.False(Provider.ChangeUserName(main.UserName, newName));
            // "short" (five characters) is refused and leaves "secret1" in force, while "fresh11"
            // is accepted.
            Assert.False(Provider.ChangePasswordWithoutOldPassword(newName, "short"));
            Assert.True(Membership.ValidateUser(newName, "secret1"));
            Assert.True(Provider.ChangePasswordWithoutOldPassword(newName, "fresh11"));

            Assert.Equal("Cleo New", Provider.GetUser(newName).FullName);
            Assert.True(Membership.ValidateUser(newName, "fresh11"));
            Assert.False(Membership.ValidateUser(newName, "secret1"));
        }

        [Fact]
        public void RolesHeldDirectlyAndGroupRolesAreStored()
        {
            var main = NewMainAccount();
            var admin = Db.NewName("Admin");
            var painter = Db.NewName("Painter");
            // Both roles are inserted straight into ora_aspnet_roles under the LANNERO application
            // so that the provider finds them.
            foreach (var role in new[] { admin, painter })
                Db.Scalar("INSERT INTO ora_aspnet_roles (applicationid, roleid, rolename, loweredrolename) SELECT applicationid, @p0, @p1, LOWER(@p1) FROM ora_aspnet_applications WHERE applicationname = 'LANNERO'", Guid.NewGuid(), role);
            // Only the admin role is given to the user directly.
            Db.Scalar("INSERT INTO ora_aspnet_usersinroles (userid, roleid) SELECT @p0, roleid FROM ora_aspnet_roles WHERE rolename = @p1", main.ProviderUserKey, admin);
            var provider = (LanneroOraRoleProvider)Roles.Provider;

            // The first argument becomes the child role and the second its parent, as the count
            // below reads roleid and parentroleid.
            provider.InsertRolesIntoParentRolesTable(painter, admin);

            Assert.Equal(1L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM fe_group_roles g JOIN ora_aspnet_roles c ON c.roleid = g.roleid JOIN ora_aspnet_roles p ON p.roleid = g.parentroleid WHERE c.rolename = @p0 AND p.rolename = @p1", painter, admin)));
            // Roles reached through fe_group_roles are read with CONNECT BY (a real Oracle only).
            Assert.True(provider.IsUserInRole(main.UserName, admin));
        }
    }
}
