/*
 * Contract for reading a customer's info and for copying chosen preference groups from one
 * customer user to another.
 */
namespace MITEVEX.LANNERO.DataAccess
{
    public interface ICopyFexPreferencesDataAccess
    {
        MITEVEX.LANNERO.Navigation.Parameters.CopyFexPreferenceCustomerInfo GetCustomerInfo(System.Guid customerUserId);
        /// <summary>
        /// Each bool selects one preference group to copy; the method returns an int and passes an
        /// error message back through an out parameter.
        /// </summary>
        int CopyPreferences(System.Guid fromCustomerUserId, System.Guid toCustomerUserId, int applicationId, bool general, bool additives, bool quality, bool ratios, bool voc, bool refinish, string includeShopEmployees, out string errorMessage);
    }
}
