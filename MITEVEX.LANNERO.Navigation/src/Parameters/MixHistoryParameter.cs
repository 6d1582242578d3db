using System;
using MITEVEX.LANNERO.Common.Constants;

namespace MITEVEX.LANNERO.Navigation.Parameters
{
    /// <summary>
    /// Defines parameters for navigation to Mix History search actions.
    /// </summary>
    [Serializable]
    public class MixHistoryParameter : SearchParameters
    {
        #region Fields
        
        /// <summary>
        /// The backing fields keep what was set, and the getters below replace null or empty with
        /// defaults when read.
        /// </summary>
        private string _fromDate;
        private string _toDate;

        private string _mfgCode;
        private string _roNumber;
        private string _ratingID;
        private string _painterMixAccountID;
        #endregion

        #region Ctor
        /// <summary>
        /// Initializes a new instance of the <see cref="MixHistoryParameter"/> class.
        /// </summary>
        /// <param name="searchType">Type of the search.</param>
        /// <param name="fromDate">From date.</param>
        /// <param name="toDate">To date.</param>
        /// <param name="mfgCode">The mfg code.</param>
        /// <param name="roNumber">The RO number.</param>
        /// <param name="ratingID">The rating ID.</param>
        /// <param name="painterMixAccountID">The painter mix account ID.</param>
        public MixHistoryParameter(SearchType searchType, string fromDate, string toDate, string mfgCode, string roNumber, string ratingID, string painterMixAccountID)
            : base(searchType)
        {
            // Passing null or empty here does not stick; the getters supply the defaults.
            FromDate = fromDate;
            ToDate = toDate;
            MfgCode = mfgCode;
            RONumber = roNumber;
            RatingID = ratingID;
            PainterMixAccountID = painterMixAccountID;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MixHistoryParameter"/> class.
        /// </summary>
        public MixHistoryParameter() { }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the from date.
        /// Defaults to -1 month.
        /// </summary>
        /// <value>
        /// From date.
        /// </value>
        public string FromDate 
        {
            // An empty value becomes today minus one month, formatted with the current culture's
            // short date; the default moves with the clock and the culture.
            get { return (!string.IsNullOrEmpty(_fromDate)) ? _fromDate : DateTime.Today.AddMonths(-1).ToShortDateString(); }
            set { _fromDate = value; }
        } 

        /// <summary>
        /// Gets or sets to date.
        /// Defaults to today's end of day.
        /// </summary>
        /// <value>
        /// To date.
        /// </value>
        public string ToDate 
        {
            // Adding 1439 minutes (23 h 59 m) to midnight keeps the same calendar day, and the
            // short date drops the time, so the result is just today's date.
            get { return (!string.IsNullOrEmpty(_toDate)) ? _toDate : DateTime.Today.AddMinutes((1439)).ToShortDateString(); }
            set { _toDate = value; }
        }

        /// <summary>
        /// Gets or sets the mfg code.
        /// </summary>
        /// <value>
        /// The mfg code.
        /// </value>
        public string MfgCode 
        { 
            // The getters never return null, so the serializer always writes these keys, possibly
            // empty.
            get { return (!string.IsNullOrEmpty(_mfgCode)) ? _mfgCode : string.Empty; }
            set { _mfgCode = value; }
        } 
        
        /// <summary>
        /// Gets or sets the RO number.
        /// </summary>
        /// <value>
        /// The RO number.
        /// </value>
        public string RONumber 
        {
            get { return (!string.IsNullOrEmpty(_roNumber)) ? _roNumber : string.Empty; }
            set { _roNumber = value; }
        }

        /// <summary>
        /// Gets or sets the rating ID.
        /// </summary>
        /// <value>
        /// The rating ID.
        /// </value>
        public string RatingID 
        {
            get { return (!string.IsNullOrEmpty(_ratingID)) ? _ratingID : string.Empty; }
            set { _ratingID = value; }
        }

        /// <summary>
        /// Gets or sets the painter mix account ID.
        /// </summary>
        /// <value>
        /// The painter mix account ID.
        /// </value>
        public string PainterMixAccountID { 
            // Same pattern: null becomes an empty string when read.
            get { return (!string.IsNullOrEmpty(_painterMixAccountID)) ? _painterMixAccountID : string.Empty; }
            set { _painterMixAccountID = value; }
        }
	    #endregion
    }
}
