/*
 * Gives the tests a raw SQL helper and a Shop fixture built on it. Db.Scalar opens a new
 * connection on every call from the configured connection string. It binds values by position and
 * returns the first column of the first row. Shop uses it to insert a customer row, then creates
 * that customer's main account user through the membership provider.
 */
using System;
using System.Configuration;
using MySqlConnector;

namespace Backend.Tests.DataAccess
{
    // Plain SQL on the MariaDB test database, for rows that no project call writes, and unique names.
    internal static class Db
    {
        /// <summary>
        /// Ten hex characters of a new Guid follow the prefix. For example, NewName("p") gives "p"
        /// followed by ten hex digits.
        /// </summary>
        public static string NewName(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 10);

        public static object Scalar(string sql, params object[] values)
        {
            var connectionString = ConfigurationManager.ConnectionStrings["LanneroConnectionString"].ConnectionString;
            // GuidFormat=None stops the connector from mapping Guids itself. Guid values are
            // instead sent as their 16 ToByteArray bytes below.
            using (var connection = new MySqlConnection(connectionString + ";GuidFormat=None"))
            using (var command = new MySqlCommand(sql, connection))
            {
                // Values bind by position: values[0] becomes @p0, values[1] becomes @p1, and so
                // on.
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i] is Guid g ? g.ToByteArray() : values[i]);
                connection.Open();
                return command.ExecuteScalar();
            }
        }
    }
}

namespace Backend.Tests.DataAccess
{
    using System.Web.Security;
    using MITEVEX.LANNERO.Providers;

    // A customer with its main account user, made through the membership provider.
    internal sealed class Shop
    {
        private static readonly Random Keys = new Random();

        public Shop()
        {
            // Random is not thread-safe, so the shared instance is locked while drawing a key of
            // at least 100000.
            lock (Keys) CustKey = Keys.Next(100000, int.MaxValue);
            Name = Db.NewName("Shop ");
            Db.Scalar("INSERT INTO customers (cust_key, account_number, facility_code, name, address_1, city, state, zip, country) VALUES (@p0, @p1, 'F1', @p2, '1 Main St', 'Troy', 'MI', '48083', 'US')", CustKey, "A" + CustKey, Name);
            // Ties the main user to the customer by the key as text. The password and the first
            // and last names are what other tests expect back from search and profile calls.
            Main = ((FeMembershipProvider)Membership.Provider).CreateMainAccountUser(Db.NewName("owner"), "owner1", "Olga", "Owner", Db.NewName("m") + "@example.com", CustKey.ToString(), Name, out var status, "US", "USD");
            // ProviderUserKey holds the user's Guid, which the data-access calls take as the
            // shop's user id.
            UserId = (Guid)Main.ProviderUserKey;
        }

        public int CustKey { get; }
        public string Name { get; }
        public MembershipUser Main { get; }
        public Guid UserId { get; }
    }
}
