/*
 * Contract that loads customer parameters for a customer key string.
 */
using MITEVEX.LANNERO.Domain.Parameters;

namespace MITEVEX.LANNERO.DataAccess
{
    public interface IManageCustomerDataAccess
    {
        ManageCustomerParametersBase GetCustomerInfo(string custKey);
    }
}
