/*
 * BrandMixAdditivePreferences groups a brand's ID and name with its list of mix additive
 * preferences. All three fields are readonly and set only by the constructor.
 */
using System.Collections.Generic;

namespace MITEVEX.LANNERO.Domain.Preferences
{
    public class BrandMixAdditivePreferences
    {
        #region private members
        private readonly string _brandID;
        private readonly string _brandName;
        private readonly List<MixAdditivePreferences> _mixAdditivesPreferencesList;
        #endregion private members

        #region constructor
        public BrandMixAdditivePreferences(string brandID, string brandName, List<MixAdditivePreferences> mixAdditivesPreferencesList)
        {
            _brandID = brandID;
            _brandName = brandName;
            // The list is stored as passed, not copied, so changes made through
            // MixAdditivesPreferencesList or by the caller affect the same list.
            _mixAdditivesPreferencesList = mixAdditivesPreferencesList;
        }
        #endregion constructor

        #region public properties
        public string BrandID
        {
            get { return _brandID; }
        }

        public string BrandName
        {
            get { return _brandName; }
        }

        public List<MixAdditivePreferences> MixAdditivesPreferencesList
        {
            get { return _mixAdditivesPreferencesList; }
        }
        #endregion public properties
    }
}
