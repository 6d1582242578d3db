/*
 * Ratio holds a mix ratio record: up to three additive names, a mix ratio string, messages, active
 * and default flags, and optional brand, category and product data. The constructors fill the
 * readonly fields once, and afterwards only RatioID, MixRatio, IsActive and IsDefault have
 * setters. ConvertRatioIdToInt32 turns a loosely typed ID into an int, falling back to 0, and
 * GetRatioIdAsInt32 applies it to RatioID. AdditivesWithRatio builds a display string from the
 * additives and the ratio.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace MITEVEX.LANNERO.Domain.Formula
{
    [Serializable]
    public class Ratio
    {
        #region private members

        /// <summary>
        /// Fallback that ConvertRatioIdToInt32 returns for null, DBNull or unparsable input, so a
        /// result of 0 cannot be told apart from a real ID of 0.
        /// </summary>
        private const int _defaultIDValue = 0;
        private readonly string _ratioFirstAdditive;
        private readonly string _ratioSecondAdditive;
        private readonly string _ratioThirdAdditive;
        private string _mixRatio;
        private List<string> _messages;
        private bool _isActive;
        private int _isDefault;
        private readonly string _brandId;
        private readonly string _brandName;
        private readonly string _categoryId;
        private readonly string _product;
        
        #endregion private members

        #region constructor
        /// <summary>
        /// Leaves every field null, including the readonly additive and brand fields, which cannot
        /// be set after construction; RatioID is null, so GetRatioIdAsInt32 returns 0.
        /// </summary>
        public Ratio()
        {
        }

        /// <summary>
        /// Brand, category and product stay null with this overload. The messages list is kept by
        /// reference, so later changes by the caller show through Messages.
        /// </summary>
        public Ratio(string ratioID, string ratioFirstAdditive, string ratioSecondAdditive, string ratioThirdAdditive,
                      string mixRatio, List<string> messages, bool isActive, int isDefault)
        {
            RatioID = ratioID;
            _ratioFirstAdditive = ratioFirstAdditive;
            _ratioSecondAdditive = ratioSecondAdditive;
            _ratioThirdAdditive = ratioThirdAdditive;
            _mixRatio = mixRatio;
            _messages = messages;
            _isActive = isActive;
            _isDefault = isDefault;
        }


        public Ratio(string ratioID, string ratioFirstAdditive, string ratioSecondAdditive, string ratioThirdAdditive,
                      string mixRatio, List<string> messages, bool isActive, int isDefault, string brandId, string brandName, string categoryId, string product)
        {
            RatioID = ratioID;
            _ratioFirstAdditive = ratioFirstAdditive;
            _ratioSecondAdditive = ratioSecondAdditive;
            _ratioThirdAdditive = ratioThirdAdditive;
            _mixRatio = mixRatio;
            _messages = messages;
            _isActive = isActive;
            _isDefault = isDefault;
            _brandId = brandId;
            _brandName = brandName;
            _categoryId = categoryId;
            _product = product;
        }
        #endregion constructor

        #region public properties
        public string RatioID { get; set; }

        public string RatioFirstAdditive
        {
            get { return _ratioFirstAdditive; }
        }

        public string RatioSecondAdditive
        {
            get { return _ratioSecondAdditive; }
        }

        public string RatioThirdAdditive
        {
            get { return _ratioThirdAdditive; }
        }

        public string MixRatio
        {
            get { return _mixRatio; }
            set { _mixRatio = value; }
        }

        public List<string> Messages
        {
            get { return _messages; }
        }

        public bool IsActive
        {
            get { return _isActive; }
            set { _isActive = value; }
        }

        public int IsDefault
        {
            get { return _isDefault; }
            set { _isDefault = value; }
        }

        public string BrandId
        {
            get { return _brandId; }
        }

        public string BrandName
        {
            get { return _brandName; }
        }

        public string CategoryId
        {
            get { return _categoryId; }
        }

        public string Product
        {
            get { return _product; }
        }
        #endregion public properties

        #region public methods

        public static int ConvertRatioIdToInt32(object value)
        {
            // Checks DBNull as well as null, so values read straight from a data record can be
            // passed in.
            if (value == null || Convert.IsDBNull(value)) return _defaultIDValue;
            int result;
            // Parses the ToString text: "42" gives 42, while "42a" or "" gives 0.
            var wasParsed = int.TryParse(value.ToString(), out result);
            if (!wasParsed) return _defaultIDValue;
            return result;
        }

        public int GetRatioIdAsInt32()
        {
            return ConvertRatioIdToInt32(RatioID);
        }

        public string AdditivesWithRatio()
        {
            // Each non-empty additive is appended as " :" plus the name, in first, second, third
            // order, and a ratio other than "1" is appended last as "-(ratio)". For example, first
            // "A", second null, third "C" and MixRatio "2" give " :A :C-(2)"; with MixRatio "1"
            // they give " :A :C". If everything is empty the result is "".
            var stringBuilder = new StringBuilder();
            
            if (!string.IsNullOrEmpty(RatioFirstAdditive))
            {
                stringBuilder.Append(" :" + RatioFirstAdditive);
            }

            if (!string.IsNullOrEmpty(RatioSecondAdditive))
            {
                stringBuilder.Append(" :" + RatioSecondAdditive);
            }

            if (!string.IsNullOrEmpty(RatioThirdAdditive))
            {
                stringBuilder.Append(" :" + RatioThirdAdditive);
            }

            // Only a ratio of exactly "1" is left out; other text such as "1.0" is still appended.
            if (!string.IsNullOrEmpty(MixRatio) && MixRatio != "1")
            {
                stringBuilder.Append("-(" + MixRatio + ")");
            }

            return stringBuilder.ToString();
        }

        #endregion public methods
    }
}
