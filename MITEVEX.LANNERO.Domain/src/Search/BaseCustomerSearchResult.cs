/*
 * A customer search result holding the company name, user name and user Guid, all of them
 * settable.
 */
using System;

namespace MITEVEX.LANNERO.Domain.Search
{
    public class BaseCustomerSearchResult
    {
        public string CompanyName { get; set; }
        public string UserName { get; set; }
        public Guid UserId { get; set; }

        public BaseCustomerSearchResult() { }
    }
}
