using System.Collections.Generic;

namespace MITEVEX.LANNERO.Domain.Preferences
{
    /// <summary>
    /// Has Brand and Quality Information stored against Preferences
    /// </summary>
    public class BrandQualityPreferences
    {
        /// <summary>
        /// These empty-string defaults are overwritten by the constructor, so a null argument still
        /// ends up stored as null.
        /// </summary>
        private readonly string _brandID = string.Empty;
        private readonly string _brandName = string.Empty;
        private readonly List<QualityPreferences> _qualityList;

        /// <summary>
        /// Creates an instance of BrandQualityPreferences
        /// </summary>
        /// <param name="brandID">Brand ID</param>
        /// <param name="brandName">Brand Name</param>
        /// <param name="qualityList">Quality List</param>
        public BrandQualityPreferences(string brandID, string brandName,
            List<QualityPreferences> qualityList)
        {
            _brandID = brandID;
            _brandName = brandName;
            // The list is kept by reference. Changes to it show through QualityList.
            _qualityList = qualityList;
        }

        /// <summary>
        /// Returns the Brand ID
        /// </summary>
        public string BrandID
        {
            get { return _brandID; }
        }

        /// <summary>
        /// Returns the Brand Name
        /// </summary>
        public string BrandName
        {
            get { return _brandName; }
        }

        /// <summary>
        /// Returns the Quality List
        /// </summary>
        public List<QualityPreferences> QualityList
        {
            get { return _qualityList; }
        }
    }
}
