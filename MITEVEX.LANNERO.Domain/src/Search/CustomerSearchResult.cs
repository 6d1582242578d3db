using System;

namespace MITEVEX.LANNERO.Domain.Search
{
    //These are the items which will be shown in the results grid on the Customer Selection screen.
    public class CustomerSearchResult : BaseCustomerSearchResult
    {
        /// <summary>
        /// Gets or sets the account.
        /// </summary>
        /// <value>The account.</value>
        public string Account { get; set; }

        /// <summary>
        /// Gets or sets the branch.
        /// </summary>
        /// <value>The branch.</value>
        public string Branch { get; set; }

        /// <summary>
        /// Gets or sets the address.
        /// </summary>
        /// <value>The address.</value>
        public string Address { get; set; }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>The type.</value>
        public string Type { get; set; }

        /// <summary>
        /// Numeric customer key, kept separate from the string Account shown in the grid.
        /// </summary>
        public int CustKey { get; set; }

        /// <summary>
        /// Whether the customer already has a login.
        /// </summary>
        public bool HasLogin { get; set; }
    }
}
