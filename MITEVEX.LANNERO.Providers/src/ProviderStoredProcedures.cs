/*
 * Holds the names of Oracle package procedures used for membership operations. They are static
 * strings grouped under the nested Membership type, and only the first two are readonly.
 */
namespace MITEVEX.LANNERO.Providers
{
    public struct ProviderStoredProcedures
    {
        public struct Membership
        {
            public static readonly string GetChildUsers = "membership_pkg.getchildusers";
            public static readonly string GetFirstAndLastName = "membership_pkg.getfirstandlastname"; 
            public static string UpdateName = "membership_pkg.updatename";
            public static string UpdateUserName = "membership_pkg.updateusername";
        }

    }
}
