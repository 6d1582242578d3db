/*
 * Runs a global customer search through one stored procedure, scoped by the application name of
 * the configured membership provider, and maps each row to a GlobalCustomerSearchResult returned
 * through the base result type.
 */
using System;
using System.Collections.Generic;
using MITEVEX.LANNERO.DataAccess.DataProvider;
using MITEVEX.LANNERO.Domain.Search;
using MITEVEX.LANNERO.Providers;
using DbType = System.Data.DbType;

namespace MITEVEX.LANNERO.DataAccess
{
    /// <summary>
    /// this class is responsible to do all of the database stuffs for customer global searching.
    /// </summary>
    public class GlobalCustomerSearchDataAccess : ICustomerSearchDataAccess
    {
        List<BaseCustomerSearchResult> ICustomerSearchDataAccess.GetCustomerList(string searchString, bool webEnabledOnly, Guid userId, int applicationId, bool restrictedAccess)
        {
            // A null or empty search string returns an empty list at once, without touching the
            // database.
            if (String.IsNullOrEmpty(searchString))
            {
                return new List<BaseCustomerSearchResult>();
            }

            IDatabase db = DatabaseFactory.CreateDatabase();
            var cmd = db.GetStoredProcCommand(StoredProcedures.Customer.GlobalCustomerSearch);

            // The cast throws an InvalidCastException unless the configured membership provider is
            // an FeMembershipProvider.
            FeMembershipProvider fep = (FeMembershipProvider) (System.Web.Security.Membership.Provider);
            db.AddInParameter(cmd, "p_search", DbType.String, searchString);
            db.AddInParameter(cmd, "p_application_name", DbType.String, fep.ApplicationName);
           

            List<BaseCustomerSearchResult> customerList = new List<BaseCustomerSearchResult>();
            using (IDataReader r = db.ExecuteReader(cmd))
            {
                while (r.Read())
                {
                    // UserId is Guid.Empty when the userid column's text is empty. Otherwise the
                    // column must hold a byte array of exactly 16 bytes, which the Guid
                    // constructor turns into the id.
                    customerList.Add(new GlobalCustomerSearchResult
                    {
                        FirstName = r["first_name"].ToString(),
                        LastName = r["last_name"].ToString(),
                        CompanyName = r["name"].ToString(),
                        Email = r["email"].ToString(),
                        UserName = r["username"].ToString(),
                        UserId = String.IsNullOrEmpty(r["userid"].ToString()) ? Guid.Empty : new Guid((byte[])(r["UserId"]))
                    });
                }
            }
            return customerList;
        }
    }
}
