/*
 * Contract for reading and updating a user's own profile by login type, checking password
 * uniqueness and setting the automated-login flag.
 */
namespace MITEVEX.LANNERO.DataAccess
{
    public interface IMyProfileDataAccess
    {
        Domain.User.Employee GetMyProfile(System.Guid userId, string loginType);
        void UpdateMyProfile(Domain.User.Employee employee, string loginType);
        bool VerifyUniqueEmployeePassword(System.Guid employeeUserId, string password);
        void UpdateIsLoginAutomated(bool isLoginAutomated);
    }
}
