/*
 * SearchHistoryResults is one entry in a user's formula viewing history. The constructors store
 * the values once and classify the entry by its alternate number. Values above 99 mark a Custom
 * formula and are kept as given; anything else marks an OE formula and is left-padded with zeros
 * to two characters. FormulaType, IsCustomFormula and DisplayFormulaNumber read that result, while
 * the link text, link URL and adjusted date are separate settable properties that callers fill in.
 */
using System;
using MITEVEX.LANNERO.Common.Constants;

namespace MITEVEX.LANNERO.Domain.Search
{
    public class SearchHistoryResults
    {
        #region private members
        private readonly int _formulaHistoryUserId;
        private readonly Guid _userId;
        private readonly string _formulaSalesNumber;
        private readonly string _alternateNumber;
        private readonly DateTime _lastViewedDate;
        private readonly string _paintQualityDescription;
        private readonly string _colorCode;
        private readonly string _description;

        private readonly string _brandId;
        private readonly string _qualityId;
        private readonly string _ufn;
        private readonly string _employeeName;

        /// <summary>
        /// Set once in the constructor from the alternate number and never changed, so
        /// IsCustomFormula and FormulaType always agree.
        /// </summary>
        private readonly FormulaType _formulaType;

        #endregion private members

        #region constructor
        /// <summary>
        /// Chains with an empty brand, quality ID and ufn. EmployeeName stays null because only the
        /// twelve-argument constructor sets it.
        /// </summary>
        public SearchHistoryResults(int formulaHistoryUserId, Guid userId,
                                    string formulaSalesNumber, string alternateNumber,
                                    DateTime lastViewedDate, string paintQualityDescription,
                                    string colorCode, string description)
        :this(formulaHistoryUserId, userId,
                                    formulaSalesNumber, alternateNumber,
                                    lastViewedDate, paintQualityDescription,
                                    colorCode, description, string.Empty, string.Empty, string.Empty)
        {
            
        }

        public SearchHistoryResults(int formulaHistoryUserId, Guid userId,
                            string formulaSalesNumber, string alternateNumber,
                            DateTime lastViewedDate, string paintQualityDescription,
                            string colorCode, string description, string brandId, string qualityId, string ufn)
        {
            _formulaHistoryUserId = formulaHistoryUserId;
            _userId = userId;
            _formulaSalesNumber = formulaSalesNumber;
            _lastViewedDate = lastViewedDate;
            _paintQualityDescription = paintQualityDescription;
            _colorCode = colorCode;
            _description = description;

            _brandId = brandId;
            _qualityId = qualityId;
            _ufn = ufn;

            // If the text does not parse, alternateNumberValue stays 0 and the entry counts as OE. A null
            // alternateNumber would throw at PadLeft.
            int alternateNumberValue;
            int.TryParse(alternateNumber, out alternateNumberValue);

            // Examples: "150" parses to 150, so the entry is Custom and keeps "150"; "5" gives OE
            // and "05"; "abc" parses to 0, so it is OE, and PadLeft leaves it as "abc" because it
            // already has two or more characters.
            if (alternateNumberValue > 99)
            {
                _formulaType = FormulaType.Custom;
                _alternateNumber = alternateNumber;
            }
            else
            {
                _formulaType = FormulaType.OE;
                _alternateNumber = alternateNumber.PadLeft(2, '0');
            }
        }

        /// <summary>
        /// Applies the same alternate number classification as the eleven-argument constructor and
        /// also sets the employee name; change the two bodies together so entries built either way
        /// stay consistent.
        /// </summary>
        public SearchHistoryResults(int formulaHistoryUserId, Guid userId,
                                    string formulaSalesNumber, string alternateNumber,
                                    DateTime lastViewedDate, string paintQualityDescription,
                                    string colorCode, string description, string brandId, string qualityId, string ufn, string employeeName)
        {
            _formulaHistoryUserId = formulaHistoryUserId;
            _userId = userId;
            _formulaSalesNumber = formulaSalesNumber;
            _lastViewedDate = lastViewedDate;
            _paintQualityDescription = paintQualityDescription;
            _colorCode = colorCode;
            _description = description;

            _brandId = brandId;
            _qualityId = qualityId;
            _ufn = ufn;
            _employeeName = employeeName;
            int alternateNumberValue;
            int.TryParse(alternateNumber, out alternateNumberValue);

            // Same rule as above: only a parsed value over 99 counts as Custom.
            if (alternateNumberValue > 99)
            {
                _formulaType = FormulaType.Custom;
                _alternateNumber = alternateNumber;
            }
            else
            {
                _formulaType = FormulaType.OE;
                _alternateNumber = alternateNumber.PadLeft(2, '0');
            }
        }
        #endregion constructor

        #region public properties
        public int FormulaHistoryUserId
        {
            get { return _formulaHistoryUserId; }
        }

        public Guid UserId
        {
            get { return _userId; }
        }

        /// <summary>
        /// Holds the date exactly as passed in; the string LastViewedDateAdjusted is kept apart and
        /// is not derived from it.
        /// </summary>
        public DateTime LastViewedDate
        {
            get { return _lastViewedDate; }
        }
        
        /// <summary>
        /// No constructor sets this, FormulaLinkText or FormulaLinkUrl, so they stay null until a
        /// caller assigns them.
        /// </summary>
        public string LastViewedDateAdjusted
        {
            get; set; 
        }

        public string PaintQualityDescription
        {
            get { return _paintQualityDescription; }
        }

        public string ColorCode
        {
            get { return _colorCode; }
        }

        public string Description
        {
            get { return _description; }
        }

        public string FormulaSalesNumber
        {
            get { return _formulaSalesNumber; }
        }

        public string FormulaLinkText
        {
            get; set; 
        }

        public string FormulaLinkUrl
        {
            get; set;
        }

        public string AlternateNumber
        {
            get { return _alternateNumber; }
        }

        public string BrandId
        {
            get { return _brandId;}
        }

        public string QualityId
        {
            get { return _qualityId;}
        }

        public string Ufn
        {
            get { return _ufn; }
        }
        public FormulaType FormulaType
        {
            get { return _formulaType; }
        }

        public bool IsCustomFormula
        {
            get { return _formulaType == FormulaType.Custom; }
        }

        /// <summary>
        /// Joins the sales number and the bracketed alternate number; for example, "12345" and "05"
        /// give "12345[05]".
        /// </summary>
        public string DisplayFormulaNumber
        {
            get { return string.Format("{0}[{1}]", _formulaSalesNumber, _alternateNumber); }
        }

        public string EmployeeName
        {
            get { return _employeeName; }
            
        }
        #endregion public properties
    }
}
