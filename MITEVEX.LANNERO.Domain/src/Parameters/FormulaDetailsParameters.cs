/*
 * Holds one formula's identifying values (brand, quality, alternate, UFN, sales number, ratio id,
 * vehicle usage, custom flag and search type) plus an optional quantity with unit of measure and
 * measurement type. One of three constructors fixes the identifying values in readonly fields.
 * Quantity, unit, ratio id, custom flag, search type and extra fields such as Product, Category,
 * IsPaintOnly and FormulaType stay settable. Both shorter constructors delegate to the full one
 * with quantity 0, a null unit and an empty measurement type, so UomIsSet shows whether a unit was
 * ever supplied.
 */
using MITEVEX.LANNERO.Common;
using Constants = MITEVEX.LANNERO.Common.Constants;
using MITEVEX.LANNERO.Domain.Formula;

namespace MITEVEX.LANNERO.Domain.Parameters
{
    public class FormulaDetailsParameters
    {
        private readonly string _alternateNumber;
        private readonly string _brandID;
        private readonly string _measurementType;
        private readonly string _quality;
        private readonly string _ufn;
        private readonly string _salesNumber;
        private readonly VehicleUsageParameters _vehicleUsageParameters;
        /// <summary>
        /// Not readonly, unlike the fields around it, because UnitOfMeasure has a setter; null
        /// means no unit has been given.
        /// </summary>
        private UnitOfMeasurement _unitOfMeasure;
        /// <summary>
        /// This field and _measurementID are set only by the eleven-argument constructor, and are
        /// null and 0 otherwise.
        /// </summary>
        private readonly string _spectralAlternateForDisplay;
        private readonly int _measurementID;


        /// <summary>
        /// The only constructor that sets quantity, unit and measurement type; every constructor
        /// leaves FormulaType, Product, Category and IsPaintOnly at their defaults.
        /// </summary>
        public FormulaDetailsParameters(string brandID, string quality, string alternateNumber, decimal quantity,
            UnitOfMeasurement unitOfMeasure, string measurementType, 
            string ufn, string salesNumber, int ratioId, VehicleUsageParameters vehicleUsageParameters, bool isCustomFormula,
            Constants.SearchType searchType)
        {
            _brandID = brandID;
            _quality = quality;
            _alternateNumber = alternateNumber;
            Quantity = quantity;
            _unitOfMeasure = unitOfMeasure;
            _measurementType = measurementType;
            _ufn = ufn;
            _salesNumber = salesNumber;
            RatioId = ratioId;
            _vehicleUsageParameters = vehicleUsageParameters;
            IsCustomFormula = isCustomFormula;
            SearchType = searchType;
        }

        /// <summary>
        /// Delegates with quantity 0, a null unit and an empty measurement type, which leaves
        /// UomIsSet false, SpectralAlternateForDisplay null and MeasurementID 0.
        /// </summary>
        [ExcludeFromCodeCoverage("Constructor is not used during testing.")]
        public FormulaDetailsParameters(string brandID, string quality, string alternateNumber,
            string ufn, string salesNumber, int ratioId, VehicleUsageParameters vehicleUsageParameters,
            bool isCustomFormula, Constants.SearchType searchType)
            :this(brandID, quality, alternateNumber, 0, null, string.Empty, ufn, salesNumber, ratioId, vehicleUsageParameters, isCustomFormula, searchType)
        {
        }

        /// <summary>
        /// Runs the same delegation as the nine-argument constructor, then stores the spectral
        /// alternate text and the measurement id, the only place these readonly fields get a value.
        /// </summary>
        [ExcludeFromCodeCoverage("Constructor is not used during testing.")]
        public FormulaDetailsParameters(string brandID, string quality, string alternateNumber,
            string ufn, string salesNumber, int ratioId, VehicleUsageParameters vehicleUsageParameters,
            bool isCustomFormula, Constants.SearchType searchType, string spectralAlternateForDisplay,
            int measurementID)
            :this(brandID, quality, alternateNumber, 0, null, string.Empty, ufn, salesNumber, ratioId, vehicleUsageParameters, isCustomFormula, searchType)
        {
            _spectralAlternateForDisplay = spectralAlternateForDisplay;
            _measurementID = measurementID;
        }

        public string BrandID
        {
            get { return _brandID; }
        }

        public string Quality
        {
            get { return _quality; }
        }

        public string AlternateNumber
        {
            get { return _alternateNumber; }
        }

        /// <summary>
        /// An auto-property, so it can be changed after construction; it is 0 after either shorter
        /// constructor.
        /// </summary>
        public decimal Quantity { get; set; }

        public UnitOfMeasurement UnitOfMeasure
        {
            get { return _unitOfMeasure; }
            set { _unitOfMeasure = value; }
        }

        public string MeasurementType
        {
            get { return _measurementType; }
        }

        public string Product { get; set; }

        public string Ufn
        {
            get { return _ufn; }
        }

        public string SalesNumber
        {
            get { return _salesNumber; }
        }

        /// <summary>
        /// An int here, while FormulaKey holds its ratio id as a string.
        /// </summary>
        public int RatioId { get; set; }

        public VehicleUsageParameters VehicleUsageParameters
        {
            get { return _vehicleUsageParameters; }
        }

        public bool IsCustomFormula { get; set; }

        public Constants.FormulaType FormulaType { get; set; }

        /// <summary>
        /// True only while a non-null unit is held, whether it came from the full constructor or
        /// the UnitOfMeasure setter; assigning null makes it false again.
        /// </summary>
        public bool UomIsSet { get { return _unitOfMeasure != null; } }

        public string Category { get; set; }

        public bool IsPaintOnly { get; set; }

        public Constants.SearchType SearchType { get; set; }

        public string SpectralAlternateForDisplay
        {
            get { return _spectralAlternateForDisplay; }
        }

        public int MeasurementID
        {
            get { return _measurementID; }
        }
    }
}
