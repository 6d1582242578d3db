using System;
using MITEVEX.LANNERO.Common.Constants;
using MITEVEX.LANNERO.Domain.Formula;

namespace MITEVEX.LANNERO.Navigation.Parameters
{
    /// <summary>
    /// Defines parameters for navigation to custom formula search actions.
    /// </summary>
    [Serializable]
    public class CustomFormulaParameter : ErrorMessageParameters
    {

        /// <summary>
        /// Gets or sets a value indicating whether this instance is custom formula 
        /// created from scratch.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is from scratch; otherwise, <c>false</c>.
        /// </value>
        public bool IsFromScratch { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is creating from scratch.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is creating from scratch; otherwise, <c>false</c>.
        /// </value>
        public bool IsCreatingFromScratch { get; set; }

        /// <summary>
        /// Explicit brand ID
        /// </summary>
        /// <value>
        /// The brand id.
        /// </value>
        public string BrandID { get; set; }

        /// <summary>
        /// UFN
        /// </summary>
        /// <value>
        /// The ufn.
        /// </value>
        public string Ufn { get; set; }

        /// <summary>
        /// Sales number
        /// </summary>
        /// <value>
        /// The sales number.
        /// </value>
        public string SalesNumber { get; set; }

        /// <summary>
        /// Alternate number
        /// </summary>
        /// <value>
        /// The alternate number.
        /// </value>
        public string AlternateNumber { get; set; }

        /// <summary>
        /// Previous ratio ID
        /// </summary>
        /// <value>
        /// The ratio id.
        /// </value>
        public int RatioID { get; set; }

        /// <summary>
        /// Previous quantity
        /// </summary>
        /// <value>
        /// The quantity.
        /// </value>
        public decimal Quantity { get; set; }

        /// <summary>
        /// Gets or sets the id of the customer
        /// </summary>
        public string CustomerId { get; set; }

        /// <summary>
        /// Gets or sets the name of the customer.
        /// </summary>
        /// <value>
        /// The name of the customer.
        /// </value>
        public string CustomerName { get; set; }

        /// <summary>
        /// Gets or sets the account.
        /// </summary>
        /// <value>
        /// The account.
        /// </value>
        public string Account { get; set; }

        /// <summary>
        /// A non-string type; how it serialises depends on the query string serializer.
        /// </summary>
        public UnitOfMeasurement Uom { get; set; }

        public string ExteriorCode { get; set; }

        public string ColorName { get; set; }

        public string VehiclePartId { get; set; }

        public string ModelCode { get; set; }

        public string DivisionCode { get; set; }

        /// <summary>
        /// Kept independent of IsFromScratch; no constructor sets it.
        /// </summary>
        public bool IsCustomFormula { get; set; }



        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomFormulaParameter"/> class.
        /// </summary>
        /// <param name="searchType">Type of the search.</param>
        public CustomFormulaParameter(SearchType searchType, bool isFromScratch) : base(searchType, string.Empty) 
        {
            // IsCreatingFromScratch stays false with this overload.
            IsFromScratch = isFromScratch;
        }

        /// <summary>
        /// The two flags are separate: IsFromScratch marks the formula's origin and
        /// IsCreatingFromScratch the current action.
        /// </summary>
        public CustomFormulaParameter(SearchType searchType, bool isFromScratch, bool isCreatingFromScratch) : base(searchType, string.Empty)
        {
            IsCreatingFromScratch = isCreatingFromScratch;
            IsFromScratch = isFromScratch;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomFormulaParameter"/> class.
        /// </summary>
        public CustomFormulaParameter() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomFormulaParameter"/> class.
        /// </summary>
        /// <param name="searchType">Type of the search.</param>
        public CustomFormulaParameter(SearchType searchType, bool isFromScratch, string message) : base(searchType, message) 
        {
            // Passes the message to the base so the target page can show it together with the
            // search.
            IsFromScratch = isFromScratch;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomFormulaParameter" /> class.
        /// </summary>
        /// <param name="searchType">Type of the search.</param>
        /// <param name="isFromScratch">if set to <c>true</c> [is from scratch].</param>
        /// <param name="message">The message.</param>
        /// <param name="isCreatingFromScratch">The is creating from scratch.</param>
        public CustomFormulaParameter(SearchType searchType, bool isFromScratch, string message, bool isCreatingFromScratch)
            : base(searchType, message)
        {
            // The order of these two assignments does not matter; they are independent flags.
            IsCreatingFromScratch = isCreatingFromScratch;
            IsFromScratch = isFromScratch;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomFormulaParameter"/> class.
        /// </summary>
        /// <param name="searchType">Type of the search.</param>
        /// <param name="brandID">The brand ID.</param>
        /// <param name="ufn">The ufn.</param>
        /// <param name="salesNumber">The sales number.</param>
        /// <param name="alternateNumber">The alternate number.</param>
        /// <param name="ratioID">The ratio ID.</param>
        public CustomFormulaParameter(SearchType searchType, string brandID, string ufn, string salesNumber, string alternateNumber, int ratioID) : base(searchType, string.Empty)
        {
            // Quantity stays 0 with this overload.
            BrandID = brandID;
            Ufn = ufn;
            SalesNumber = salesNumber;
            AlternateNumber = alternateNumber;
            RatioID = ratioID;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomFormulaParameter"/> class.
        /// </summary>
        /// <param name="searchType">Type of the search.</param>
        /// <param name="alternateNumber">The alternate number.</param>
        public CustomFormulaParameter(SearchType searchType, string alternateNumber, decimal quantity) : base(searchType,string.Empty) 
        {
            // RatioID stays 0 with this overload.
            AlternateNumber = alternateNumber;
            Quantity = quantity;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomFormulaParameter"/> class.
        /// </summary>
        /// <param name="searchType">Type of the search.</param>
        /// <param name="alternateNumber">The alternate number.</param>
        /// <param name="ratioID">The ratio ID.</param>
        public CustomFormulaParameter(SearchType searchType, string alternateNumber, decimal quantity, int ratioID) : base(searchType, string.Empty)
        {
            AlternateNumber = alternateNumber;
            RatioID = ratioID;
            Quantity = quantity;
        }


        /// <summary>
        /// IsFromScratch stays false here, even though IsCreatingFromScratch may be true.
        /// </summary>
        public CustomFormulaParameter(SearchType searchType, string alternateNumber, decimal quantity, int ratioID, bool isCreatingFromScratch) : base(searchType, string.Empty)
        {
            IsCreatingFromScratch = isCreatingFromScratch;

            AlternateNumber = alternateNumber;
            RatioID = ratioID;
            Quantity = quantity;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomFormulaParameter"/> class.
        /// </summary>
        /// <param name="searchType">Type of the search.</param>
        /// <param name="isFromScratch">if set to <c>true</c> [is from scratch].</param>
        /// <param name="customerId">The customer id.</param>
        /// <param name="customerName">Name of the customer.</param>
        /// <param name="account">The account.</param>
        public CustomFormulaParameter(SearchType searchType, bool isFromScratch, string customerId, string customerName, string account) : base(searchType, string.Empty)
        {
            // BrandID, Ufn and the formula fields stay null with this overload.
            Account = account;
            CustomerId = customerId;
            CustomerName = customerName;
            IsFromScratch = isFromScratch;
        }

        #endregion
    }
}
