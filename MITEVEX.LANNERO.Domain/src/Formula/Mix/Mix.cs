/*
 * Holds one mix request: queue position, account, formula identity, quantity, container, vehicle
 * and repair-order details, six label lines and VOC categories, plus availability flags for a
 * formula. Two public constructors feed one protected constructor that sets the shared fields. The
 * 41-argument overload adds vehicle, label-printing, refinish and spectral data. The 42-argument
 * overload instead adds availability, colour name, year range and formula type. Availability
 * fields, the year range and the formula number are readonly, so only a constructor can give them
 * values; everything else stays settable. FormulaNumberForDisplay joins the sales and alternate
 * numbers according to the formula type.
 */
using System;
using MITEVEX.LANNERO.Common.Configuration;
using MITEVEX.LANNERO.Common.Constants;

namespace MITEVEX.LANNERO.Domain.Formula.Mix
{
    public class Mix
    {
        private readonly string _beginningYear;
        private readonly string _endingYear;
        private readonly bool _isFormulaAvailable;
        private readonly bool _isOtherMixRatioAvailable;
        private readonly bool _isRatioMixable;
        private readonly string _unavailabilityInformation;
        private string _alternateNumber;
        private FormulaType _formulaType;
        private readonly string _formulaNumber;
        private string _salesNumber;

        /// <summary>
        /// Defaults go through the 41-argument overload: queue and sequence IDs 0, account 1, Ufn
        /// "0", quantity 0, refinish hours 0 rather than null, no label printing and zero copies.
        /// DateCreated is DateTime.Now turned to text in the current culture's format, so its
        /// layout depends on machine settings. Every availability field keeps its type default:
        /// null text and false flags.
        /// </summary>
        public Mix() :
            this(0, 0, 1, DateTime.Now.ToString(), "0", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, 0, 0, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, false, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, false, 0, 0, string.Empty, false, 0)
        {
        }

        /// <summary>
        /// Sets the vehicle, label-printing, refinish-hours and spectral values on top of the
        /// shared ones. The availability fields, ColorName, the year range and FormulaType stay at
        /// their type defaults, so IsFormulaAvailable and IsRatioMixable read false and
        /// UnavailabilityInformation reads null.
        /// </summary>
        public Mix(int mixQueueID, int mixQueueSequenceID, int mixAccountID, string dateCreated, string ufn, string alternateNumber, string paintLabelID, string brandID, string qualityID, string formulaNumber, string salesNumber, int ratioID, decimal mixQuantity, string unitOfMeasureID, string containerID, string manufacturerID, string mfgDescription, string mfgColorCode, string roNumber, string repairCustomerName, string labelMessage1, string labelMessage2, string labelMessage3, string labelMessage4, string labelMessage5, string labelMessage6, bool removeAfterSuccessfulMix, string productType, string vocSprayBoothID, string vocVehicleCategoryID, string vocProductCategoryID, string modelID, string vinCode, string vehiclePartID, string categoryCode, bool printLabel, int labelCopies, decimal? refinishHours, string refinishHoursCategoryCode, bool isCustomManufacturer, int spectralId)
            : this(mixQueueID, mixQueueSequenceID, mixAccountID, dateCreated, ufn, alternateNumber, paintLabelID, brandID, qualityID, formulaNumber, salesNumber, ratioID, mixQuantity, unitOfMeasureID, containerID, manufacturerID, mfgDescription, mfgColorCode, roNumber, repairCustomerName, labelMessage1, labelMessage2, labelMessage3, labelMessage4, labelMessage5, labelMessage6, removeAfterSuccessfulMix, productType, vocSprayBoothID, vocVehicleCategoryID, vocProductCategoryID, isCustomManufacturer)
        {
            ModelID = modelID;
            VinCode = vinCode;
            VehiclePartID = vehiclePartID;
            CategoryCode = categoryCode;
            PrintLabel = printLabel;
            LabelCopies = labelCopies;
            RefinishHours = refinishHours;
            RefinishHoursCategoryCode = refinishHoursCategoryCode;
            SpectralId = spectralId;
        }

        /// <summary>
        /// Fills UnavailabilityInformation, colour name, formula type, year range and the four
        /// availability flags. It leaves ModelID, VinCode, VehiclePartID, CategoryCode,
        /// RefinishHours and SpectralId unset, so those read null or zero. The isRatioAvailable
        /// argument is what IsRatioMixable later returns.
        /// </summary>
        public Mix(int mixQueueID, int mixQueueSequenceID, int mixAccountID, string dateCreated, string ufn, string alternateNumber, string paintLabelID, string brandID, string qualityID, string formulaNumber, string salesNumber, int ratioID, decimal mixQuantity, string unitOfMeasureID, string containerID, string manufacturerId, string mfgDescription, string mfgColorCode, string roNumber, string repairCustomerName, string labelMessage1, string labelMessage2, string labelMessage3, string labelMessage4, string labelMessage5, string labelMessage6, bool removeAfterSuccessfulMix, string productType, string vocSprayBoothID, string vocVehicleCategoryID, string vocProductCategoryID, string unavailabilityInformation, bool isOtherMixRatioAvailable, string colorName, FormulaType formulaType, string beginningYear, string endingYear, bool isFormulaAvailable, bool isRatioAvailable, bool isMixable, bool isAvailable, bool isCustomManufacturer)
            : this(mixQueueID, mixQueueSequenceID, mixAccountID, dateCreated, ufn, alternateNumber, paintLabelID, brandID, qualityID, formulaNumber, salesNumber, ratioID, mixQuantity, unitOfMeasureID, containerID, manufacturerId, mfgDescription, mfgColorCode, roNumber, repairCustomerName, labelMessage1, labelMessage2, labelMessage3, labelMessage4, labelMessage5, labelMessage6, removeAfterSuccessfulMix, productType, vocSprayBoothID, vocVehicleCategoryID, vocProductCategoryID, isCustomManufacturer)
        {
            _unavailabilityInformation = unavailabilityInformation;
            _isOtherMixRatioAvailable = isOtherMixRatioAvailable;
            ColorName = colorName;
            _formulaType = formulaType;
            _beginningYear = beginningYear;
            _endingYear = endingYear;
            _isFormulaAvailable = isFormulaAvailable;
            _isRatioMixable = isRatioAvailable;
            IsMixable = isMixable;
            IsAvailable = isAvailable;
        }

        /// <summary>
        /// Protected, so only the public overloads and derived types call it; it assigns the 32
        /// values common to every mix. unitOfMeasureID and containerID land in UnitOfMeasure and
        /// Container, which therefore hold IDs.
        /// </summary>
        protected Mix(int mixQueueID, int mixQueueSequenceID, int mixAccountID, string dateCreated, string ufn, string alternateNumber, string paintLabelID, string brandID, string qualityID, string formulaNumber, string salesNumber, int ratioID, decimal mixQuantity, string unitOfMeasureID, string containerID, string manufacturerID, string mfgDescription, string mfgColorCode, string roNumber, string repairCustomerName, string labelMessage1, string labelMessage2, string labelMessage3, string labelMessage4, string labelMessage5, string labelMessage6, bool removeAfterSuccessfulMix, string productType, string vocSprayBoothID, string vocVehicleCategoryID, string vocProductCategoryID, bool isCustomManufacturer)
        {
            MixQueueID = mixQueueID;
            MixQueueSequenceID = mixQueueSequenceID;
            MixAccountID = mixAccountID;
            DateCreated = dateCreated;
            Ufn = ufn;
            _alternateNumber = alternateNumber;
            PaintLabelID = paintLabelID;
            BrandID = brandID;
            QualityID = qualityID;
            _formulaNumber = formulaNumber;
            _salesNumber = salesNumber;
            RatioID = ratioID;
            MixQuantity = mixQuantity;
            UnitOfMeasure = unitOfMeasureID;
            Container = containerID;
            ManufacturerID = manufacturerID;
            MfgDescription = mfgDescription;
            MfgColorCode = mfgColorCode;
            RONumber = roNumber;
            RepairCustomerName = repairCustomerName;
            LabelMessage1 = labelMessage1;
            LabelMessage2 = labelMessage2;
            LabelMessage3 = labelMessage3;
            LabelMessage4 = labelMessage4;
            LabelMessage5 = labelMessage5;
            LabelMessage6 = labelMessage6;
            RemoveAfterSuccessfulMix = removeAfterSuccessfulMix;
            ProductType = productType;
            VocSprayBoothID = vocSprayBoothID;
            VocVehicleCategoryID = vocVehicleCategoryID;
            VocProductCategoryID = vocProductCategoryID;
            IsCustomManufacturer = isCustomManufacturer;
        }

        public bool IsCustomManufacturer { get; set; }

        public int MixQueueID { get; set; }
        public int MixQueueSequenceID { get; set; }
        public int MixAccountID { get; set; }
        public bool IsMixable { get; set; }
        public bool IsAvailable { get; set; }
        /// <summary>
        /// IsRatioMixable and IsFormulaAvailable have no setter; their backing fields are readonly
        /// and only the 42-argument constructor writes them.
        /// </summary>
        public bool IsRatioMixable
        {
            get { return _isRatioMixable; }
        }

        public bool IsFormulaAvailable
        {
            get { return _isFormulaAvailable; }
        }

        public string DateCreated { get; set; }
        public string Ufn { get; set; }

        /// <summary>
        /// AlternateNumber and SalesNumber are settable and both feed FormulaNumberForDisplay, so
        /// changing either changes the displayed number.
        /// </summary>
        public string AlternateNumber
        {
            get { return _alternateNumber; }
            set { _alternateNumber = value; }
        }

        public string PaintLabelID { get; set; }
        public string BrandID { get; set; }
        public string QualityID { get; set; }

        public string SalesNumber
        {
            get { return _salesNumber; }
            set { _salesNumber = value; }
        }

        public int RatioID { get; set; }
        public decimal MixQuantity { get; set; }
        public string UnitOfMeasure { get; set; }
        public string Container { get; set; }
        public string MfgDescription { get; set; }
        public string MfgColorCode { get; set; }
        public string RONumber { get; set; }
        public string RepairCustomerName { get; set; }
        public string LabelMessage1 { get; set; }
        public string LabelMessage2 { get; set; }
        public string LabelMessage3 { get; set; }
        public string LabelMessage4 { get; set; }
        public string LabelMessage5 { get; set; }
        public string LabelMessage6 { get; set; }
        public bool RemoveAfterSuccessfulMix { get; set; }

        public FormulaType FormulaType
        {
            get { return _formulaType; }
            set { _formulaType = value; }
        }

        public string ProductType { get; set; }

        public string UnavailabilityInformation
        {
            get { return _unavailabilityInformation; }
        }

        public bool IsOtherMixRatioAvailable
        {
            get { return _isOtherMixRatioAvailable; }
        }

        public string ManufacturerID { get; set; }
        public string ModelID { get; set; }
        public string VinCode { get; set; }
        public string VehiclePartID { get; set; }
        public string CategoryCode { get; set; }
        public bool PrintLabel { get; set; }
        public int LabelCopies { get; set; }
        public string ColorName { get; set; }

        public string BeginningYear
        {
            get { return _beginningYear; }
        }

        public string EndingYear
        {
            get { return _endingYear; }
        }

        public string FormulaNumberForDisplay
        {
            get
            {
                // Undercoat/clearcoat formulas show the sales number alone; every other type adds
                // the alternate number in brackets. For example, sales number "4512" with
                // alternate "2" gives "4512 [2]". An empty or null alternate gives "4512 []",
                // because string.Format prints null as empty text.
                return _formulaType == FormulaType.UndercoatClearcoat
                    ? _salesNumber
                    : string.Format("{0} [{1}]", _salesNumber, _alternateNumber);
            }
        }

        /// <summary>
        /// Read-only: unlike SalesNumber and AlternateNumber, the formula number cannot change
        /// after construction.
        /// </summary>
        public string FormulaNumber
        {
            get { return _formulaNumber; }
        }

        public string VocSprayBoothID { get; set; }
        public string VocVehicleCategoryID { get; set; }
        public string VocProductCategoryID { get; set; }
        /// <summary>
        /// Nullable, yet the parameterless constructor passes 0. It is null only when a caller sets
        /// it so or when the 42-argument overload leaves it unset.
        /// </summary>
        public decimal? RefinishHours { get; set; }

        public string RefinishHoursCategoryCode { get; set; }

        public int SpectralId { get; set; }

        /// <summary>
        /// No constructor assigns ContainerDataUom or Uom, so both are null until a caller sets
        /// them.
        /// </summary>
        public ContainerData ContainerDataUom { get; set; }

        public UnitData Uom { get; set; }
    }
}
