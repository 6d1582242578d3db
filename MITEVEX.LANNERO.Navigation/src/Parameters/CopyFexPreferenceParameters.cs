using System;

namespace MITEVEX.LANNERO.Navigation.Parameters
{
    /// <summary>
    /// Defines parameters for navigation to copy preference actions.
    /// </summary>
    [Serializable]
    public class CopyFexPreferenceParameters : NavigationParametersBase
    {
        /// <summary>
        /// the primary id of the customer copied from [CUSTOMER_ACCOUNT] table.
        /// </summary>
        public Guid FromCustomer { get; set; }

        /// <summary>
        /// the primary id of the customer copied to [CUSTOMER_ACCOUNT] table.
        /// </summary>
        public Guid ToCustomer { get; set; }

        /// <summary>
        /// Check if: General is to be copied
        /// </summary>
        public bool CopyGeneral { get; set; }

        /// <summary>
        /// Check if: VOC is to be copied
        /// </summary>
        public bool CopyVoc { get; set; }

        /// <summary>
        /// Check if: Quality is to be copied
        /// </summary>
        public bool CopyQuality { get; set; }

        /// <summary>
        /// Check if: Mix Additives is to be copied
        /// </summary>
        public bool CopyMixAdditives { get; set; }

        /// <summary>
        /// Check if: Ratios is to be copied
        /// </summary>
        public bool CopyRatios { get; set; }

        /// <summary>
        /// Gets or sets the current step
        /// </summary>
        public int CurrentStep { get; set; }

        /// <summary>
        /// populated if customer does not have the UserId
        /// </summary>
        public string ErrorMessage { get; set; }
    }

    /// <summary>
    /// Defines customer information used when copying preferences.
    /// </summary>
    [Serializable]
    public class CopyFexPreferenceCustomerInfo
    {
        /// <summary>
        /// This class does not derive from NavigationParametersBase, so it has no ToQueryString and
        /// is not serialised as a navigation parameter.
        /// </summary>
        public string Name { get; set; }

        public string Address
        {
            get;
            set;
        }


        public string City
        {
            get;
            set;
        }

        public string State { get; set; }

        public string Zip { get; set; }


        public string CustomerCustKey { get; set; }

        /// <summary>
        /// Guid defaults to Guid.Empty when it is not set.
        /// </summary>
        public Guid CustomerUserId { get; set; }


        public string CustomerUserName { get; set; }
    }
}
