/*
 * Holds the user id, email and company name shared by ManageCustomerParameters and
 * ManageCustomerParametersGlobal.
 */
using System;

namespace MITEVEX.LANNERO.Domain.Parameters
{
    public class ManageCustomerParametersBase
    {
        public Guid UserId { get; set; }
        public string Email { get; set; }
        public string CompanyName { get; set; }
    }
}
