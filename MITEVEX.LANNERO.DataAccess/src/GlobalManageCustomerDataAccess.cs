/*
 * Looks up a customer through the FeMembershipProvider instead of a stored procedure and copies
 * the profile fields into a ManageCustomerParametersGlobal.
 */
using System;
using System.Web.Security;
using MITEVEX.LANNERO.DataAccess.DataProvider;
using MITEVEX.LANNERO.Domain.Parameters;
using MITEVEX.LANNERO.Providers;

namespace MITEVEX.LANNERO.DataAccess
{
    /// <summary>
    /// this class is responsible to do all of the database stuff for Global customer management.
    /// </summary>
    public class GlobalManageCustomerDataAccess : IManageCustomerDataAccess
    {
        public ManageCustomerParametersBase GetCustomerInfo(string custKey)
        {
            FeMembershipProvider fp = (FeMembershipProvider)Membership.Provider;
            // custKey must be GUID text; the Guid constructor throws on null or malformed input
            // before any lookup happens.
            var user = fp.GetUser(new Guid(custKey), false);
            if (user != null)
            {
                // A second lookup, by user name, supplies the fields copied below. When the first
                // lookup finds nothing, the method returns null.
                var myuser = fp.GetUser(user.UserName);

                return new ManageCustomerParametersGlobal
                          {
                              CompanyName = myuser.CompanyName
                              ,Email = myuser.Email
                              ,UserId = (Guid)myuser.ProviderUserKey
                              ,FirstName = myuser.FirstName
                              ,LastName = myuser.LastName
                              ,FullName = myuser.FullName
                          };
            }
            return null;
        }
    }
}
