/*
 * Holds the values a search-history navigation passes on, as a serializable SearchParameters
 * subclass. The full constructor forwards the search type to the base and copies each argument
 * into its matching property, while the parameterless one leaves them all at their defaults.
 */
using System;
using MITEVEX.LANNERO.Common.Constants;

namespace MITEVEX.LANNERO.Navigation.Parameters
{
    /// <summary>
    /// Specifies the parameters for Search History navigation.
    /// </summary>
    [Serializable]
    public class SearchHistoryParameter : SearchParameters
    {
        public SearchHistoryParameter(
            SearchType searchType,
            string salesNumber,
            string ufn,
            string brandId,
            string qualityId,
            string alternateNumber,
            string colorCode,
            string colorName,
            FormulaType formulaType,
            bool isCustomFormula
            ) : base(searchType)
        {
            SalesNumber = salesNumber;
            Ufn = ufn;
            BrandId = brandId;
            QualityId = qualityId;
            AlternateNumber = alternateNumber;
            ColorCode = colorCode;
            ColorName = colorName;
            FormulaType = formulaType;
            IsCustomFormula = isCustomFormula;
        }

        /// <summary>
        /// Strings stay null, FormulaType takes its zero value and IsCustomFormula is false, and
        /// the base parameterless constructor runs.
        /// </summary>
        public SearchHistoryParameter()
        {
        }

        public string SalesNumber { get; set; }

        public string Ufn { get; set; }

        public string BrandId { get; set; }

        public string QualityId { get; set; }

        public string AlternateNumber { get; set; }

        public string ColorCode { get; set; }

        public string ColorName { get; set; }

        public FormulaType FormulaType { get; set; }

        public bool IsCustomFormula { get; set; }
    }
}
