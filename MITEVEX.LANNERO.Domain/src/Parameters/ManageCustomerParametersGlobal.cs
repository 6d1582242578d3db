/*
 * Adds first, last and full names to the inherited fields; FullName is stored on its own and is
 * not built from the other two.
 */
namespace MITEVEX.LANNERO.Domain.Parameters
{
    public class ManageCustomerParametersGlobal : ManageCustomerParametersBase
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string FullName { get; set; }
    }
}
