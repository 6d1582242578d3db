/*
 * Contract for managing a customer account's employees. It lists, reads, adds, updates, deletes
 * and counts them, and checks that a login or password is unique. It also sets up scale
 * preferences and reads a user's country info.
 */
namespace MITEVEX.LANNERO.DataAccess
{
    public interface IEmployeeDataAccess
    {
        System.Collections.Generic.List<Domain.User.Employee> GetEmployeeByCustomer(System.Guid customerUserId);
        Domain.User.Employee GetEmployee(System.Guid employeeUserId);
        int DeleteEmployee(System.Guid employeeUserId);
        /// <summary>
        /// Reports the outcome as an ASP.NET MembershipCreateStatus value rather than a bool.
        /// </summary>
        System.Web.Security.MembershipCreateStatus AddEmployee(Domain.User.Employee employee, System.Guid customerAccountUserId, string countryCode, string currencyCode);
        void UpdateEmployee(Domain.User.Employee employee);
        int GetEmployeeCount(System.Guid parentUserId);
        bool VerifyUniqueEmployeePassword(System.Guid customerAccountUserId, System.Guid employeeUserId, string password);
        bool VerifyUniqueEmployeeLogin(System.Guid customerAccountUserId, System.Guid employeeUserId, string login);
        void UpdateIsLoginAutomated(bool isLoginAutomated);
        /// <summary>
        /// Takes the target user key first and the source user key second, and returns an int.
        /// </summary>
        int InitializeScalePreferences(System.Guid toUserKey, System.Guid fromUserKey);
        void InitializeDefaultScalePreferences(System.Guid userKey);
        Domain.User.CountryInfo GetUserCountryInfo(System.Guid userId);
    }
}
