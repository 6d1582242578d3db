/*
 * Reads a customer's address and contact record through a single stored procedure and maps it into
 * ManageCustomerParameters.
 */
using System;
using MITEVEX.LANNERO.DataAccess.DataProvider;
using MITEVEX.LANNERO.Domain.Parameters;
using DbType = System.Data.DbType;

namespace MITEVEX.LANNERO.DataAccess
{
    /// <summary>
    /// this class is responsible to do all of the database stuff for a customer management.
    /// </summary>
    public class ManageCustomerDataAccess:IManageCustomerDataAccess
    {
        /// <summary>
        /// customerId is bound as a string parameter. Only the first row is used, because the
        /// return inside the loop exits on it; null is returned when the procedure yields no rows.
        /// </summary>
        ManageCustomerParametersBase IManageCustomerDataAccess.GetCustomerInfo(string customerId)
        {
            IDatabase db = DatabaseFactory.CreateDatabase();
            var cmd = db.GetStoredProcCommand(StoredProcedures.Customer.GetCustomerAddress);
            db.AddInParameter(cmd, "p_customer", DbType.String, customerId);
            using (IDataReader r = db.ExecuteReader(cmd))
            {
                while (r.Read())
                {
                    var customer = new ManageCustomerParameters();
                    customer.AccountNumber = r["accountnumber"].ToString();
                    customer.Address1 = r["address1"].ToString();
                    customer.Address2 = r["address2"].ToString();
                    customer.City = r["city"].ToString();
                    customer.Country =  r["country"].ToString();
                    customer.CustKey = r["cust_key"].ToString();
                    customer.Email = r["email"].ToString();
                    customer.FaxNumber = r["faxnumber"].ToString();
                    customer.CompanyName = r["name"].ToString();
                    customer.PhoneNumber = r["phonenumber"].ToString();
                    customer.State = r["state"].ToString();
                    // An empty userid value gives Guid.Empty; any other value must be a 16-byte
                    // array, which the Guid constructor turns into the id.
                    customer.UserId = String.IsNullOrEmpty(r["userid"].ToString()) ? Guid.Empty : new Guid((byte[])(r["UserId"]));
                    customer.Zip = r["zip"].ToString();
                    // Returning here still disposes the reader through the using block before the
                    // value reaches the caller.
                    return customer;
                }
            }
            return null;
        }
    }
}
