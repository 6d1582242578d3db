/*
 * TintedPrimer is an immutable record of a tinted primer: sales number, color name, brand, ufn,
 * quality ID and name, and an optional formula number. All fields are readonly and exposed only
 * through getters, so the values are fixed at construction.
 */
namespace MITEVEX.LANNERO.Domain.Formula
{
    public class TintedPrimer
    {
        #region private members
        private readonly string _salesNumber;
        private readonly string _colorName;
        private readonly string _brandID;
        private readonly string _ufn;
        private readonly string _qualityID;
        private readonly string _qualityName;
        private readonly string _formulaNumber;
        #endregion private members

        #region constructor
        /// <summary>
        /// FormulaNumber stays null with this overload.
        /// </summary>
        public TintedPrimer(string salesNumber, string colorName,
                            string brandID, string ufn, string qualityID,
                            string qualityName)
        {
            _salesNumber = salesNumber;
            _colorName = colorName;
            _brandID = brandID;
            _ufn = ufn;
            _qualityID = qualityID;
            _qualityName = qualityName;
        }

        /// <summary>
        /// Chains to the six-argument constructor for the shared fields and then sets the formula
        /// number, so both overloads keep the same assignments.
        /// </summary>
        public TintedPrimer(string salesNumber, string colorName, string brandID, string ufn, string qualityID,
                            string qualityName, string formulaNumber)
                : this(salesNumber, colorName, brandID, ufn, qualityID, qualityName)
        {
            _formulaNumber = formulaNumber;
        }
        #endregion constructor

        #region public properties
        /// <summary>
        /// Null unless the seven-argument constructor was used.
        /// </summary>
        public string FormulaNumber
        {
            get { return _formulaNumber; }
        }

        public string SalesNumber
        {
            get { return _salesNumber; }
        }

        public string ColorName
        {
            get { return _colorName; }
        }

        public string BrandID
        {
            get { return _brandID; }
        }

        public string Ufn
        {
            get { return _ufn; }
        }

        public string QualityID
        {
            get { return _qualityID; }
        }

        public string QualityName
        {
            get { return _qualityName; }
        }
        #endregion public properties
    }
}
