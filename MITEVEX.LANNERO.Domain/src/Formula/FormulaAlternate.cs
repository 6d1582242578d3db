/*
 * Holds one alternate of a formula as a read-mostly record. Most values are passed in through one
 * of four constructors and then only read back through getter-only properties over readonly
 * fields. Each constructor fills a different subset, so which properties come back null or false
 * depends on the constructor that was used. Only AlternateNumber, AlternateDescription,
 * TimesMixed, FaceDescription, FlopDescription and GraphId can change after construction. The
 * messages and spectral lists are kept as the references handed in, so later changes the caller
 * makes to those lists show through the properties.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using MITEVEX.LANNERO.Common;

namespace MITEVEX.LANNERO.Domain.Formula
{
    //These are the items which will be shown in the results grid on the Formula Alternate Selection screen.
    public class FormulaAlternate
    {
        #region Members

        /// <summary>
        /// Readonly fields can only be assigned in a constructor. A value the chosen constructor
        /// does not assign stays null for strings and lists, or false for bools, for the life of
        /// the object.
        /// </summary>
        private readonly string _applicationCode;
        private readonly string _applicationDescription;
        private readonly string _brand;
        private readonly string _colorName;
        private readonly string _costSuffix;
        private readonly string _enteredDate;
        private readonly string _formulaNumber;
        private readonly bool _isColorChipAvailable;
        private readonly bool _isCustomFormula;
        /// <summary>
        /// Stores the caller's list reference, not a copy. It stays null when the two-argument or
        /// six-argument constructor is used.
        /// </summary>
        private readonly List<FormulaMessage> _messages;
        private readonly string _productType;
        private readonly string _quality;
        private readonly string _effectiveDate;
        private readonly string _salesNumber;
        /// <summary>
        /// Only the 23-argument constructor assigns this, so it is null for objects built any other
        /// way.
        /// </summary>
        private readonly List<SpectralData> _spectralList;
        private readonly string _ufn;
        private readonly string _updateDate;
        /// <summary>
        /// Like the spectral list, this is assigned only by the 23-argument constructor.
        /// </summary>
        private readonly string _qualityDescription;

        #endregion

        #region Properties

        public string QualityDescription
        {
            get
            {
                return _qualityDescription;
            }
        }
  
        public string Brand
        {
            get { return _brand; }
        }

        public string ColorName
        {
            get { return _colorName; }
        }

        public string CostSuffix
        {
            get { return _costSuffix; }
        }

        public string EnteredDate
        {
            get { return _enteredDate; }
        }

        public string FormulaNumber
        {
            get { return _formulaNumber; }
        }

        public bool IsColorChipAvailable
        {
            get { return _isColorChipAvailable; }
        }

        public List<FormulaMessage> Messages
        {
            get { return _messages; }
        }

        public string ProductType
        {
            get { return _productType; }
        }

        public string Quality
        {
            get { return _quality; }
        }

        public string EffectiveDate
        {
            get { return _effectiveDate; }
        }

        public string Ufn
        {
            get { return _ufn; }
        }

        public string SalesNumber
        {
            get { return _salesNumber; }
        }

        public string UpdateDate
        {
            get { return _updateDate; }
        }

        /// <summary>
        /// Every constructor assigns AlternateNumber, so it is the one value present on objects
        /// built by any of the four.
        /// </summary>
        public string AlternateNumber { get; set; }

        /// <summary>
        /// Assigned by the first three constructors; the six-argument constructor leaves it null.
        /// </summary>
        public string AlternateDescription { get; set; }

        public string ApplicationCode
        {
            get { return _applicationCode; }
        }

        public string ApplicationDescription
        {
            get { return _applicationDescription; }
        }

        /// <summary>
        /// Stays 0 unless the 19- or 23-argument constructor supplies it or a caller assigns it.
        /// </summary>
        public int TimesMixed { get; set; }

        public bool IsCustomFormula
        {
            get { return _isCustomFormula; }
        }

        public List<SpectralData> SpectralList
        {
            get { return _spectralList; }
        }

        /// <summary>
        /// Gets or sets the face description.
        /// </summary>
        /// <value>The face description.</value>
        public string FaceDescription { get; set; }

        /// <summary>
        /// Gets or sets the flop description.
        /// </summary>
        /// <value>The flop description.</value>
        public string FlopDescription { get; set; }

        /// <summary>
        /// Gets or sets the graph id for 2DColorView.
        /// </summary>
        /// <value>The graph id.</value>
        public string GraphId { get; set; }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// The 19-argument form leaves QualityDescription, SpectralList, FaceDescription and
        /// FlopDescription unset.
        /// </summary>
        public FormulaAlternate(string brand, string productType, string quality, string ufn, string formulaNumber,
                string alternateNumber, string alternateDescription, string salesNumber, string costSuffix, string colorName, 
                string applicationCode, string applicationDescription, string enteredDate, string updateDate, string effectiveDate,
                List<FormulaMessage> messages, bool isColorChipAvailable, int timesMixed, bool isCustomFormula)
        {
            _brand = brand;
            _productType = productType;
            _quality = quality;
            _ufn = ufn;
            _formulaNumber = formulaNumber;
            AlternateNumber = alternateNumber;
            AlternateDescription = alternateDescription;
            _salesNumber = salesNumber;
            _costSuffix = costSuffix;
            _colorName = colorName;
            _applicationCode = applicationCode;
            _applicationDescription = applicationDescription;
            _enteredDate = enteredDate;
            _updateDate = updateDate;
            _effectiveDate = effectiveDate;
            _messages = messages;
            _isColorChipAvailable = isColorChipAvailable;
            TimesMixed = timesMixed;
            _isCustomFormula = isCustomFormula;
        }

        /// <summary>
        /// Only the alternate number and description are set, so every getter-only property returns
        /// null or false.
        /// </summary>
        public FormulaAlternate(string alternateNumber, string alternateDescription)
        {
            AlternateNumber = alternateNumber;
            AlternateDescription = alternateDescription;
        }

        /// <summary>
        /// This is the only constructor that fills every field. It takes qualityDescription
        /// straight after quality, so its argument order differs from the 19-argument form. Almost
        /// all parameters are strings, so a misplaced argument still compiles.
        /// </summary>
        public FormulaAlternate(string brand, string productType, string quality, string qualityDescription, string ufn, string formulaNumber,
               string alternateNumber, string alternateDescription, string salesNumber, string costSuffix, string colorName,
              string applicationCode, string applicationDescription, string enteredDate, string updateDate, string effectiveDate,
               List<FormulaMessage> messages, bool isColorChipAvailable, int timesMixed, bool isCustomFormula, List<SpectralData> spectralList,
               string faceDescription, string flopDescription)
        {
            _brand = brand;
            _productType = productType;
            _quality = quality;
            _qualityDescription = qualityDescription;
            _ufn = ufn;
            _formulaNumber = formulaNumber;
            AlternateNumber = alternateNumber;
            AlternateDescription = alternateDescription;
            _salesNumber = salesNumber;
            _costSuffix = costSuffix;
            _colorName = colorName;
            _applicationCode = applicationCode;
            _applicationDescription = applicationDescription;
            _enteredDate = enteredDate;
            _updateDate = updateDate;
            _effectiveDate = effectiveDate;
            _messages = messages;
            _isColorChipAvailable = isColorChipAvailable;
            TimesMixed = timesMixed;
            _isCustomFormula = isCustomFormula;
            _spectralList = spectralList;
            FaceDescription = faceDescription;
            FlopDescription = flopDescription;
        }

        /// <summary>
        /// The argument order here (alternateNumber, productType, ufn, isCustomFormula, quality,
        /// salesNumber) differs from the longer constructors. Brand, names, dates, messages and the
        /// spectral list all stay null.
        /// </summary>
        public FormulaAlternate(string alternateNumber, string productType, string ufn, bool isCustomFormula, string quality, string salesNumber)
        {
            AlternateNumber = alternateNumber;
            _productType = productType;
            _ufn = ufn;
            _isCustomFormula = isCustomFormula;
            _quality = quality;
            _salesNumber = salesNumber;
        }
        #endregion Constructors
    }
}
