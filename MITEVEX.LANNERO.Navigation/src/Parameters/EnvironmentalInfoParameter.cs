using System;
using MITEVEX.LANNERO.Common.Constants;
using MITEVEX.LANNERO.Common.Serialization;

namespace MITEVEX.LANNERO.Navigation.Parameters
{
    /// <summary>
    /// AlternateNumber and Ufn may hold one of several kinds of number, chosen by SearchType, so
    /// read them together with SearchType.
    /// </summary>
    [Serializable]
    public class EnvironmentalInfoParameter : NavigationParametersBase
    {
        /// <summary>
        /// UFN or alternate or competitor number - depending on the search type
        /// </summary>
        public string AlternateNumber { get; set; }

        /// <summary>
        /// UFN or alternate or competitor number - depending on the search type
        /// </summary>
        public string Ufn { get; set; }

        /// <summary>
        /// Gets or sets the type of the search.
        /// </summary>
        /// <value>
        /// The type of the search.
        /// </value>
        [SerializeAsInt32]
        public SearchType SearchType { get; set; }

        /// <summary>
        /// The unit id is kept as a string, unlike the enum Uom in CustomFormulaParameter.
        /// </summary>
        public string UomId { get; set; }

        public decimal Quantity { get; set; }

        public string BrandId { get; set; }

        public int RatioId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is custom formula.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is custom formula; otherwise, <c>false</c>.
        /// </value>
        public bool IsCustomFormula { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="EnvironmentalInfoParameter"/> class.
        /// </summary>
        public EnvironmentalInfoParameter() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="EnvironmentalInfoParameter"/> class.
        /// </summary>
        /// <param name="searchType">Type of the search.</param>
        /// <param name="alternateNumber">All numbers used in formula search.</param>
        /// <param name="ufn">The ufn.</param>
        /// <param name="uomId">The uom id.</param>
        /// <param name="brandId">The brand id.</param>
        /// <param name="quantity">The quantity.</param>
        /// <param name="ratioId">The ratio id.</param>
        public EnvironmentalInfoParameter(SearchType searchType, string alternateNumber, string ufn, string uomId, string brandId, decimal quantity, int ratioId, bool isCustomFormula)
        {
            // Every field is set here; the parameterless constructor leaves the strings null and
            // the numbers 0.
            SearchType = searchType;
            BrandId = brandId;
            AlternateNumber = alternateNumber;
            Ufn = ufn;
            UomId = uomId;
            Quantity = quantity;
            RatioId = ratioId;
            IsCustomFormula = isCustomFormula;
        }
    }
}
