/*
 * Holds one category's refinish-hours preference. The category code, description and required flag
 * are fixed when the object is built. The ounces-per-refinish-hour figure is the one value that
 * callers can still change afterward.
 */
namespace MITEVEX.LANNERO.Domain.Preferences
{
    public class RefinishHoursSettings
    {
        #region Private Fields
        
        private readonly string _categoryCode;
        private readonly string _categoryDescription;
        private readonly bool _required;
        #endregion

        #region Constructors

        public double OuncesPerRefinishHour { get; set; }

        /// <summary>
        /// Stores every argument as given, with no range or null checks, so a zero or negative
        /// ounce figure is kept unchanged.
        /// </summary>
        public RefinishHoursSettings(string categoryCode, string categoryDescription, bool required, double ouncesPerRefinishHour)
        {
            _categoryCode = categoryCode;
            _categoryDescription = categoryDescription;
            _required = required;
            OuncesPerRefinishHour = ouncesPerRefinishHour;
        }
        #endregion

        #region Public Accessors

        public string CategoryDescription
        {
            get { return _categoryDescription; }
        }

        public string CategoryCode
        {
            get { return _categoryCode; }
        }

        public bool Required
        {
            get { return _required; }
        }
        #endregion 
    }
}
