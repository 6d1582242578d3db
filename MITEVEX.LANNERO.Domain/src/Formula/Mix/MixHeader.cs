/*
 * Carries the header of one mix job: account and job IDs, formula identity and type, who mixed it
 * and when, ounce amounts, label text, VOC settings and rating details. Values fixed at
 * construction sit in readonly fields behind getter-only properties, while vehicle, VOC, rating
 * and spectral values are settable properties that the constructor fills first. TotalGramWeight
 * and MixAmount are not set by the constructor and stay 0 until assigned. EnableRating and the
 * three formula-type checks are the only computed members.
 */
using MITEVEX.LANNERO.Common.Constants;
using System;

namespace MITEVEX.LANNERO.Domain.Formula.Mix
{
    public class MixHeader
    {
        /// <summary>
        /// Readonly backing fields: after the constructor runs they cannot change, so a header with
        /// different job data needs a new instance.
        /// </summary>
        private readonly decimal _actualOunces;
        private readonly string _ufn;
        private readonly string _alternateNumber;
        private readonly string _alternateReason;
        private readonly string _brandID;
        private readonly string _dateRated;
        private readonly bool _displayCosts;
        private readonly string _formulaNumber;
        private readonly string _formulaDescription;
        private readonly FormulaType _formulaType;
        private readonly bool _isAborted;
        private readonly bool _isFormulaAvailable;
        private readonly bool _isRecalculated;
        private readonly bool _isSavedAsMixed;
        private readonly string _labelMessage1;
        private readonly string _labelMessage2;
        private readonly string _labelMessage3;
        private readonly string _labelMessage4;
        private readonly string _labelMessage5;
        private readonly string _labelMessage6;
        private readonly int _mixAccountID;
        private readonly string _mixedBy;
        private readonly int _mixJobID;
        private readonly string _productType;
        private readonly string _qualityID;
        private readonly string _ratioID;
        private readonly string _repairCustomerName;
        private readonly string _roNumber;
        private readonly string _salesNumber;
        private readonly DateTime _dateCreated;
        private readonly decimal _targetOunces;

        /// <summary>
        /// Arguments map by position and many neighbouring parameters are strings, so swapping two
        /// of them still compiles and stores the values under the wrong properties.
        /// </summary>
        public MixHeader(int mixAccountID, int mixJobID, FormulaType formulaType, string mixedBy, DateTime dateCreated, bool isAborted, bool isRecalculated, bool isSavedAsMixed, bool displayCosts, decimal actualOunces, decimal targetOunces, string manufacturerID, string manufacturerColorCode, string vinCode, string modelID, string vehiclePartID, string roNumber, string Ufn, string alternateNumber, string alternateReason, string brandID, string qualityID, string productType, string salesNumber, string formulaNumber, string formulaDescription, string ratioID, string repairCustomerName, string labelMessage1, string labelMessage2, string labelMessage3, string labelMessage4, string labelMessage5, string labelMessage6, bool isFormulaAvailable, string vocSprayBoothID, string vocVehicleCategoryID, string vocProductCategoryID, decimal percentSprayed, string rating, string ratingMessage, string repRating, string repRatingMessage, string dateRated, int spectralId)
        {
            _mixAccountID = mixAccountID;
            _mixJobID = mixJobID;
            _formulaType = formulaType;
            _mixedBy = mixedBy;
            _dateCreated = dateCreated;
            _isAborted = isAborted;
            _isRecalculated = isRecalculated;
            _isSavedAsMixed = isSavedAsMixed;
            _displayCosts = displayCosts;
            _actualOunces = actualOunces;
            _targetOunces = targetOunces;
            ManufacturerID = manufacturerID;
            ManufacturerColorCode = manufacturerColorCode;
            VinCode = vinCode;
            ModelID = modelID;
            VehiclePartID = vehiclePartID;
            _roNumber = roNumber;
            // Inside this constructor the parameter named Ufn hides the property of the same name,
            // so this line reads the argument.
            _ufn = Ufn;
            _alternateNumber = alternateNumber;
            _alternateReason = alternateReason;
            _brandID = brandID;
            _qualityID = qualityID;
            _productType = productType;
            _salesNumber = salesNumber;
            _formulaNumber = formulaNumber;
            _formulaDescription = formulaDescription;
            _ratioID = ratioID;
            _repairCustomerName = repairCustomerName;
            _labelMessage1 = labelMessage1;
            _labelMessage2 = labelMessage2;
            _labelMessage3 = labelMessage3;
            _labelMessage4 = labelMessage4;
            _labelMessage5 = labelMessage5;
            _labelMessage6 = labelMessage6;
            _isFormulaAvailable = isFormulaAvailable;
            VocSprayBoothID = vocSprayBoothID;
            VocVehicleCategoryID = vocVehicleCategoryID;
            VocProductCategoryID = vocProductCategoryID;
            PercentageSprayed = percentSprayed;
            // Kept as text; EnableRating parses it on every read.
            _dateRated = dateRated;
            RepRatingMessage = repRatingMessage;
            RepRating = repRating;
            RatingMessage = ratingMessage;
            Rating = rating;
            SpectralId = spectralId;
        }

        /// <summary>
        /// Allows rating when no rating date is stored, or when the stored date is less than 24
        /// hours before the current local time.
        /// </summary>
        public bool EnableRating
        {
            get
            {
                if (string.IsNullOrEmpty(_dateRated))
                    return true;

                // Convert.ToDateTime parses with the current culture and throws FormatException
                // for text it cannot read, so _dateRated must hold a date in that culture's
                // format. DateTime.Now is local time, so the stored date is compared as local
                // time.
                TimeSpan ts = DateTime.Now - Convert.ToDateTime(_dateRated);

                // Example: a rating 23.5 hours old gives true and one exactly 24 hours old gives
                // false; a date in the future yields a negative span and so also true.
                return ts.TotalHours < 24;
            }
        }

        /// <summary>
        /// The rating values have setters, so they can be updated after the header is built, unlike
        /// the readonly job fields.
        /// </summary>
        public string RepRatingMessage { get; set; }

        public string RepRating { get; set; }

        public string RatingMessage { get; set; }

        public string Rating { get; set; }

        public int MixAccountID
        {
            get { return _mixAccountID; }
        }

        public int MixJobID
        {
            get { return _mixJobID; }
        }

        public FormulaType FormulaType
        {
            get { return _formulaType; }
        }

        public string MixedBy
        {
            get { return _mixedBy; }
        }

        public DateTime DateCreated
        {
            get { return _dateCreated; }
        }

        public bool IsAborted
        {
            get { return _isAborted; }
        }

        public bool IsRecalculated
        {
            get { return _isRecalculated; }
        }

        public bool IsSavedAsMixed
        {
            get { return _isSavedAsMixed; }
        }

        public bool DisplayCosts
        {
            get { return _displayCosts; }
        }

        public decimal ActualOunces
        {
            get { return _actualOunces; }
        }

        public decimal TargetOunces
        {
            get { return _targetOunces; }
        }

        /// <summary>
        /// Vehicle details are settable, unlike the formula and job details.
        /// </summary>
        public string ManufacturerID { get; set; }

        public string ManufacturerColorCode { get; set; }

        public string VinCode { get; set; }

        public string ModelID { get; set; }

        public string VehiclePartID { get; set; }

        public string RONumber
        {
            get { return _roNumber; }
        }

        public string Ufn
        {
            get { return _ufn; }
        }

        public string AlternateNumber
        {
            get { return _alternateNumber; }
        }

        public string AlternateReason
        {
            get { return _alternateReason; }
        }

        public string BrandID
        {
            get { return _brandID; }
        }

        public string QualityID
        {
            get { return _qualityID; }
        }

        public string ProductType
        {
            get { return _productType; }
        }

        public string SalesNumber
        {
            get { return _salesNumber; }
        }

        public string FormulaNumber
        {
            get { return _formulaNumber; }
        }

        public string FormulaDescription
        {
            get { return _formulaDescription; }
        }

        public string RatioID
        {
            get { return _ratioID; }
        }

        public string RepairCustomerName
        {
            get { return _repairCustomerName; }
        }

        public string LabelMessage1
        {
            get { return _labelMessage1; }
        }

        public string LabelMessage2
        {
            get { return _labelMessage2; }
        }

        public string LabelMessage3
        {
            get { return _labelMessage3; }
        }

        public string LabelMessage4
        {
            get { return _labelMessage4; }
        }

        public string LabelMessage5
        {
            get { return _labelMessage5; }
        }

        public string LabelMessage6
        {
            get { return _labelMessage6; }
        }

        /// <summary>
        /// Tests the formula type given at construction for CommercialUC; like IsCustom and
        /// IsStandard below, the answer cannot change over the object's life.
        /// </summary>
        public bool IsUndercoatClearcoat
        {
            get { return (_formulaType == FormulaType.CommercialUC); }
        }

        public bool IsCustom
        {
            get { return (_formulaType == FormulaType.Custom); }
        }

        public bool IsStandard
        {
            get { return (_formulaType == FormulaType.Standard); }
        }

        public bool IsFormulaAvailable
        {
            get { return _isFormulaAvailable; }
        }

        /// <summary>
        /// The VOC selections and PercentageSprayed are set by the constructor but may be replaced
        /// later.
        /// </summary>
        public string VocSprayBoothID { get; set; }

        public string VocVehicleCategoryID { get; set; }

        public string VocProductCategoryID { get; set; }

        public decimal PercentageSprayed { get; set; }
        public int SpectralId { get; set; }
        /// <summary>
        /// Neither is filled by the constructor, so both read 0 until a caller assigns them.
        /// </summary>
        public decimal TotalGramWeight { get; set; }
        public decimal MixAmount { get; set; }
    }
}
