/*
 * Extends the base's user id, email and company name with an account number, two address lines,
 * city, state, country, zip, phone, fax and a CustKey.
 */
namespace MITEVEX.LANNERO.Domain.Parameters
{
    public class ManageCustomerParameters : ManageCustomerParametersBase
    {
        public string AccountNumber { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string PhoneNumber { get; set; }
        public string FaxNumber { get; set; }
        public string CustKey { get; set; }
    }
}
