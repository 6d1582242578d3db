/*
 * Carries the criteria of one formula search: sales number, Ufn, brand, quality, alternate number,
 * color code and name, the user's Guid, the formula type, and whether the formula is custom. All
 * members are public settable properties, and the parameterless constructor lets serializers start
 * from an empty instance.
 */
using System;
using MITEVEX.LANNERO.Common.Constants;
using MITEVEX.LANNERO.Common.Serialization;

namespace MITEVEX.LANNERO.Domain.Parameters
{
    [Serializable]
    public class SearchHistoryParameters
    {
        public string SalesNumber { get; set; }

        public string Ufn { get; set; }

        public string BrandId { get; set; }

        public string QualityId { get; set; }

        public string AlternateNumber { get; set; }

        public string ColorCode { get; set; }

        public string ColorName { get; set; }

        public Guid UserId { get; set; }

        /// <summary>
        /// Tagged with SerializeAsInt32 from the common serialization namespace. The property
        /// itself keeps the enum value exactly as assigned.
        /// </summary>
        [SerializeAsInt32]
        public FormulaType FormulaType { get; set; }

        public bool IsCustomFormula { get; set; }

        /// <summary>
        /// Copies each argument unchanged. Nothing is checked, so null strings and Guid.Empty are
        /// kept as given.
        /// </summary>
        public SearchHistoryParameters(string salesNumber, string ufn, string brandId, string qualityId, string alternateNumber, string colorCode, string colorName, Guid userId, FormulaType formulaType, bool isCustomFormula)
        {

            SalesNumber = salesNumber;
            Ufn = ufn;

            BrandId = brandId;
            QualityId = qualityId;
            AlternateNumber = alternateNumber;
            ColorCode = colorCode;
            ColorName = colorName;
            UserId = userId;
            FormulaType = formulaType;
            IsCustomFormula = isCustomFormula;
        }

        public SearchHistoryParameters()
        {
        }
    }
}
