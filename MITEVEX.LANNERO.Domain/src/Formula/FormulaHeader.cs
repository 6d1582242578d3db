/*
 * Carries a formula's header data (identifiers, descriptions, cost suffix, application layer,
 * dates and file names) and answers a few questions about it. The full constructor sets every
 * field and trims the mix grade. A second full constructor forwards to it with an empty mix grade.
 * Two short constructors set only a handful of IDs and descriptions and leave the remaining fields
 * null, false or default. SalesNumberCostSuffix builds a display number from the sales number,
 * alternate and cost suffix, and reads the ShowCostSuffix feature setting each time it is read.
 * The static IsCustomAlternate and IsThreeStageApplication tests are also offered as instance
 * methods over the header's own fields.
 */
using System;
using MITEVEX.LANNERO.Common;
using MITEVEX.LANNERO.Common.Configuration;
using MITEVEX.LANNERO.Domain.Parameters;
using Constants = MITEVEX.LANNERO.Common.Constants;

namespace MITEVEX.LANNERO.Domain.Formula
{
    public class FormulaHeader
    {
        #region Members

        /// <summary>
        /// Readonly fields are fixed at construction. The four non-readonly fields below back the
        /// properties that have setters. A DateTime left unassigned by a short constructor stays
        /// DateTime.MinValue.
        /// </summary>
        private readonly DateTime _alternateEffectiveDate;
        private readonly string _brandID;
        private readonly string _categoryCode;
        private readonly string _formulaNumber;
        /// <summary>
        /// Left at the enum's zero value by the two short constructors.
        /// </summary>
        private readonly Constants.FormulaType _formulaType;
        private readonly bool _isFromScratch;
        private readonly string _mixGrade;
        private readonly string _msdsFile;
        private readonly string _photoIndicator;
        private readonly string _prefix;
        private readonly string _quality;
        private readonly string _qualityID;
        /// <summary>
        /// AlternateNumber, ApplicationLayerID, CostSuffix and SalesNumber can change after
        /// construction. A change feeds straight into SalesNumberCostSuffix and the instance test
        /// methods.
        /// </summary>
        private string _alternateNumber;
        private string _applicationLayerID;
        private string _costSuffix;
        private string _salesNumber;

        #endregion Members

        #region Constructors

      public FormulaHeader(string ufn, string alternateNumber, string paintLabelID, string brandID, string qualityID, string productType,
                             string quality, string prefix, string formulaNumber, string salesNumber, string colorDescription,
                             string reason, string applicationLayerID, string applicationLayer, string costSuffixID, string costSuffix, DateTime alternateEffectiveDate,
                             string msdsFile, string pdsFile, string photoIndicator, Constants.FormulaType formulaType, bool isFromScratch, string mixGrade, string categoryCode)
        {
            Ufn = ufn;
            _categoryCode = categoryCode;
            _alternateNumber = alternateNumber;
            PaintLabelID = paintLabelID;
            _brandID = brandID;
            _qualityID = qualityID;
            ProductType = productType;
            _quality = quality;
            _prefix = prefix;
            _formulaNumber = formulaNumber;
            _salesNumber = salesNumber;
            ColorDescription = colorDescription;
            Reason = reason;
            _applicationLayerID = applicationLayerID;
            ApplicationLayer = applicationLayer;
            CostSuffixID = costSuffixID;
            _costSuffix = costSuffix;
            _alternateEffectiveDate = alternateEffectiveDate;
            MSDSFile = msdsFile;
            PDSFile = pdsFile;
            _photoIndicator = photoIndicator;
            _formulaType = formulaType;
            _isFromScratch = isFromScratch;
            // Trim is called on mixGrade without a null check, so a null argument throws
            // NullReferenceException. The forwarding constructor passes string.Empty, which gives
            // an empty MixGrade.
            _mixGrade = mixGrade.Trim();
        }

        /// <summary>
        /// Forwards every argument unchanged to the full constructor and inserts string.Empty as
        /// mixGrade just before categoryCode.
        /// </summary>
        [ExcludeFromCodeCoverage("Constructor is not used during testing.")]
        public FormulaHeader(string ufn, string alternateNumber, string paintLabelID, string brandID, string qualityID,
                             string productType, string quality, string prefix, string formulaNumber, string salesNumber,
                             string colorDescription, string reason, string applicationLayerID, string applicationLayer, string costSuffixID,
                             string costSuffix, DateTime alternateEffectiveDate, string msdsFile, string pdsFile, string photoIndicator, Constants.FormulaType formulaType, bool isFromScratch, string categoryCode)  
           : this(ufn, alternateNumber, paintLabelID, brandID, qualityID, productType, quality, prefix, formulaNumber, salesNumber, colorDescription, reason, applicationLayerID, applicationLayer, costSuffixID, costSuffix, alternateEffectiveDate, msdsFile, pdsFile, photoIndicator, formulaType, isFromScratch, string.Empty,categoryCode)
        {
        }

        /// <summary>
        /// Ufn, AlternateNumber, SalesNumber, Quality, ProductType and the file names stay null,
        /// and AlternateEffectiveDate is DateTime.MinValue.
        /// </summary>
        public FormulaHeader(string brandID, string qualityID, string prefix, string formulaNumber, string colorDescription, string reason, string applicationLayerID,
                             string costSuffixID, string costSuffix, string categoryCode)
        {
              _brandID = brandID;
              _categoryCode = categoryCode;
            _qualityID = qualityID;
            _prefix = prefix;
            _formulaNumber = formulaNumber;
            ColorDescription = colorDescription;
            Reason = reason;
            _applicationLayerID = applicationLayerID;
            CostSuffixID = costSuffixID;
            _costSuffix = costSuffix;
        }

        /// <summary>
        /// AlternateNumber stays null here, so the instance IsCustomAlternate() throws
        /// NullReferenceException until AlternateNumber is assigned.
        /// </summary>
        public FormulaHeader(string brandID, string salesNumber, string colorDescription, string categoryCode)
        {
            _brandID = brandID;
            _categoryCode = categoryCode;
            _salesNumber = salesNumber;
            ColorDescription = colorDescription;
        }

        #endregion Constructors

        #region Properties
         
        public string AlternateNumber
        {
            get { return _alternateNumber; }
            set { _alternateNumber = value; }
        }

        public string PaintLabelID { get; set; }

        public string BrandID
        {
            get { return _brandID; }
        }

        public string QualityID
        {
            get { return _qualityID; }
        }

        public string Quality
        {
            get { return _quality; }
        }

        public string ProductType { get; set; }

        public string Prefix
        {
            get { return _prefix; }
        }

        public string FormulaNumber
        {
            get { return _formulaNumber; }
        }

        public string SalesNumberCostSuffix
        {
            get 
            {
                  // The exact, case-sensitive value "NA" means no alternate is appended. For
                  // example, sales "1234" with alternate "NA" gives "1234", and with alternate
                  // "05" gives "1234-05".
                  string customAlt = _alternateNumber != "NA" ? "-" + _alternateNumber : string.Empty;
                  // The suffix is added only when it is non-empty and the feature setting is on.
                  // For example, "1234" with alternate "05" and suffix "B" gives "1234-05-B" when
                  // the setting is on, and "1234-05" when it is off.
                  string costSuffixString = !string.IsNullOrEmpty(_costSuffix) && FeatureSettings.Settings.ShowCostSuffix ? "-" + _costSuffix : string.Empty;
                  return string.Format("{0}{1}{2}", _salesNumber, customAlt, costSuffixString);
            }
        }

        public string SalesNumber
        {
            get { return _salesNumber; }
            set { _salesNumber = value; }
        }

        public string ColorDescription { get; set; }

        public string Reason { get; set; }

        public string ApplicationLayerID
        {
            get { return _applicationLayerID; }
            set { _applicationLayerID = value; }
        }

        public string ApplicationLayer { get; set; }

        public string CostSuffixID { get; set; }

        public string CostSuffix
        {
            get { return _costSuffix; }
            set { _costSuffix = value; }
        }

        public DateTime AlternateEffectiveDate
        {
            get { return _alternateEffectiveDate; }
        }

        public string MSDSFile { get; set; }

        public string PDSFile { get; set; }

        public string PhotoIndicator
        {
            get { return _photoIndicator; }
        }

        public string Ufn { get; set; }

        public Constants.FormulaType FormulaType
        {
            get { return _formulaType; }
        }

        public bool IsFromScratch
        {
            get { return _isFromScratch; }
        }

        public string MixGrade
        {
            get { return _mixGrade; }
        }

        public string CategoryCode
        {
            get { return _categoryCode; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Determines whether [is custom alternate].
        /// </summary>
        /// <returns>
        ///   <c>true</c> if [is custom alternate]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsCustomAlternate()
        {
            // Uses the current AlternateNumber, so it reflects any value assigned after
            // construction.
            return IsCustomAlternate(_alternateNumber);
        }
        /// <summary>
        /// Determines whether [is custom alternate] [the specified alternate number].
        /// </summary>
        /// <param name="alternateNumber">The alternate number.</param>
        /// <returns>
        /// 	<c>true</c> if [is custom alternate] [the specified alternate number]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsCustomAlternate(string alternateNumber)
        {
            // Only the length counts. "05" gives false and "105" gives true. A null argument
            // throws NullReferenceException when Length is read.
            return alternateNumber.Length > 2;
        }
        /// <summary>
        /// Determines whether this instance is three stage application.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance is three stage application; otherwise, <c>false</c>.
        /// </returns>
        public bool IsThreeStageApplication()
        {
            // Uses the current ApplicationLayerID, which has a setter and can change after
            // construction.
            return IsThreeStageApplication(_applicationLayerID);
        }
        /// <summary>
        /// Determines whether [is three stage application] [the specified application layer ID].
        /// </summary>
        /// <param name="applicationLayerID">The application layer ID.</param>
        /// <returns>
        /// 	<c>true</c> if [is three stage application] [the specified application layer ID]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsThreeStageApplication(string applicationLayerID)
        {
            // The match is exact and case-sensitive, so "gc" gives false and null gives false.
            return applicationLayerID == "GC" || applicationLayerID == "MC";
        }
        #endregion Methods      
    }
}
