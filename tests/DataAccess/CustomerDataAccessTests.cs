/*
 * Tests customer lookup and the copying of customer preferences against the test database. Each
 * test builds its own Shop, which is a customer row with a main account user, so rows left by
 * other tests never match its unique names. Rows that no project call writes are inserted with
 * Db.Scalar before the call under test. Results come back through the data-access interfaces and
 * are cast to their concrete result types. They are then compared field by field as object arrays.
 */
using System;
using System.Linq;
using System.Web.Security;
using MITEVEX.LANNERO.DataAccess;
using MITEVEX.LANNERO.Domain.Parameters;
using MITEVEX.LANNERO.Domain.Search;
using Xunit;

namespace Backend.Tests.DataAccess
{
    public class CustomerDataAccessTests
    {
        [Fact]
        public void BranchSearchFindsCustomersWithAndWithoutLogin()
        {
            var shop = new Shop();
            var name = Db.NewName("Plain ");
            // Adds a second customer one key below the shop's, with no login user. Its unique name
            // means later searches match only this row.
            Db.Scalar("INSERT INTO customers (cust_key, account_number, name) VALUES (@p0, 'B1', @p1)", shop.CustKey - 1, name);
            ICustomerSearchDataAccess search = new CustomerSearchDataAccess();

            // Shop names are "Shop " plus ten hex digits, so Substring(5) leaves just the hex
            // part. The search still finds the shop, so it matches on part of the name, and Single
            // requires exactly one hit.
            var found = (CustomerSearchResult)search.GetCustomerList(shop.Name.Substring(5), false, Guid.Empty, 1, false).Single();

            // The account number is expected as "A" plus the key, as Shop writes it. HasLogin is
            // true because the shop has a main user.
            Assert.Equal(new object[] { shop.CustKey, "A" + shop.CustKey, shop.Main.UserName, shop.UserId, true },
                new object[] { found.CustKey, found.Account, found.UserName, found.UserId, found.HasLogin });
            // A customer without a user comes back with Guid.Empty as its user id.
            Assert.Equal(Guid.Empty, search.GetCustomerList(name, false, Guid.Empty, 1, false).Cast<CustomerSearchResult>().Single().UserId);
            // With the second argument true, the customer without a login is not returned.
            Assert.Empty(search.GetCustomerList(name, true, Guid.Empty, 1, false));
            // An empty search text returns nothing, not every customer.
            Assert.Empty(search.GetCustomerList("", false, Guid.Empty, 1, false));
        }

        [Fact]
        public void GlobalSearchFindsMainAccountsOfTheApplication()
        {
            var shop = new Shop();

            // Looks up the global search by the owner's user name and expects the names, company
            // and email given to the main account.
            var found = (GlobalCustomerSearchResult)((ICustomerSearchDataAccess)new GlobalCustomerSearchDataAccess()).GetCustomerList(shop.Main.UserName, false, Guid.Empty, 1, false).Single();

            Assert.Equal(new object[] { "Olga", "Owner", shop.Name, shop.Main.Email, shop.UserId },
                new object[] { found.FirstName, found.LastName, found.CompanyName, found.Email, found.UserId });
        }

        [Fact]
        public void CustomerDetailsComeByKeyOrByUser()
        {
            var shop = new Shop();

            // Reads the same shop three ways: by customer key as text, by user id as text, and by
            // user id as a Guid. The expected address values are the ones Shop inserts.
            var address = (ManageCustomerParameters)((IManageCustomerDataAccess)new ManageCustomerDataAccess()).GetCustomerInfo(shop.CustKey.ToString());
            var global = (ManageCustomerParametersGlobal)new GlobalManageCustomerDataAccess().GetCustomerInfo(shop.UserId.ToString());
            var copyInfo = ((ICopyFexPreferencesDataAccess)new CopyFexPreferencesDataAccess()).GetCustomerInfo(shop.UserId);

            Assert.Equal(new object[] { "1 Main St", "Troy", shop.Main.Email, shop.UserId }, new object[] { address.Address1, address.City, address.Email, address.UserId });
            Assert.Equal(new object[] { "Olga Owner", shop.Name, shop.UserId }, new object[] { global.FullName, global.CompanyName, global.UserId });
            Assert.Equal(new object[] { shop.CustKey.ToString(), shop.Main.UserName, "48083" }, new object[] { copyInfo.CustomerCustKey, copyInfo.CustomerUserName, copyInfo.Zip });
            // An unknown user id yields null rather than an empty object.
            Assert.Null(new GlobalManageCustomerDataAccess().GetCustomerInfo(Guid.NewGuid().ToString()));
        }

        [Fact]
        public void PreferencesAreCopiedToAnotherShopAndItsEmployees()
        {
            var from = new Shop();
            var to = new Shop();
            ((IEmployeeDataAccess)new EmployeeDataAccess()).AddEmployee(new MITEVEX.LANNERO.Domain.User.Employee("Pat", "P", Db.NewName("p"), "paint1", null, false), to.UserId, "US", "USD");
            // Only the source main user gets a general preference row. The target shop has its
            // main user plus the employee added just above.
            Db.Scalar("INSERT INTO pref_general (user_id, application_id, default_unit, ifex) VALUES (@p0, 1, 'OUNCE', 1)", from.UserId);
            ICopyFexPreferencesDataAccess copy = new CopyFexPreferencesDataAccess();

            // Success returns 1 and leaves the error text empty.
            Assert.Equal(1, copy.CopyPreferences(from.UserId, to.UserId, 1, true, false, false, false, false, false, "Y", out var error));

            Assert.Equal("", error);
            // Two matching rows under the target parent mean the main user and the employee each
            // received the copied unit and flag.
            Assert.Equal(2L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM pref_general g JOIN lannero_users u ON u.userid = g.user_id WHERE u.parent_userid = @p0 AND g.ifex = 1 AND g.default_unit = 'OUNCE'", to.UserId)));
        }

        [Fact]
        public void PreferencesCopiedOntoTheirSourceStay()
        {
            Guid main = Guid.NewGuid(), employee = Guid.NewGuid();
            // The main user is its own parent, and the employee points to it.
            Db.Scalar("INSERT INTO lannero_users (userid, parent_userid) VALUES (@p0, @p0), (@p1, @p0)", main, employee);
            Db.Scalar("INSERT INTO pref_general (user_id, application_id, default_unit, ifex) VALUES (@p0, 1, 'OUNCE', 1)", employee);

            // Copies from the employee to its own main account, so the source is itself one of the
            // target's users.
            Assert.Equal(1, ((ICopyFexPreferencesDataAccess)new CopyFexPreferencesDataAccess()).CopyPreferences(employee, main, 1, true, false, false, false, false, false, "Y", out var error));

            // Both rows hold 'OUNCE', so the source's own row survives a copy onto itself.
            Assert.Equal(2L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM pref_general g JOIN lannero_users u ON u.userid = g.user_id WHERE u.parent_userid = @p0 AND g.default_unit = 'OUNCE'", main)));
        }
    }
}
