/*
 * QualityPreferences records one quality with its ID, name and formula prefixes, plus a checked
 * flag that can be toggled. The ID, name and prefixes are fixed at construction.
 */
namespace MITEVEX.LANNERO.Domain.Preferences
{
    public class QualityPreferences
    {
        #region private members

        private readonly string _qualityID;
        private readonly string _qualityName;
        private readonly string _formulaPrefixes;
        private bool _isChecked;

        #endregion private members

        #region constructor
        public QualityPreferences(string qualityID, string qualityName, string formulaPrefixes, bool isChecked)
        {
            _qualityID = qualityID;
            _qualityName = qualityName;
            _formulaPrefixes = formulaPrefixes;
            _isChecked = isChecked;
        }

        #endregion constructor

        #region public properties
        public string QualityID
        {
            get { return _qualityID; }
        }

        public string QualityName
        {
            get { return _qualityName; }
        }

        public string FormulaPrefixes
        {
            get { return _formulaPrefixes; }
        }

        public bool IsChecked
        {
            get { return _isChecked; }
            set { _isChecked = value; }
        }
    
        /// <summary>
        /// The constructor does not set this, so it starts false, and setting IsChecked does not
        /// change it; callers that track edits must set it themselves.
        /// </summary>
        public bool IsChanged { get; set; }

        #endregion public properties
    }
}
