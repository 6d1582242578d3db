/*
 * A serializable key that combines a formula type, application and user ids, UFN, brand, a
 * quantity with its unit id, a ratio id and an alternate number, all set through properties.
 */
using System;
using MITEVEX.LANNERO.Common;
using Constants = MITEVEX.LANNERO.Common.Constants;
using MITEVEX.LANNERO.Domain.Formula;

namespace MITEVEX.LANNERO.Domain.Keys
{
    [Serializable]
    public class FormulaKey
    {
        public Constants.FormulaType FormulaType { get; set; }
        public int ApplicationId { get; set; }
        public Guid UserId { get; set; }
        public string Ufn { get; set; }
        public string BrandId { get; set; }
        public decimal Quantity { get; set; }
        public string UomId { get; set; }
        /// <summary>
        /// A string here, whereas FormulaHeaderKey and FormulaDetailsParameters hold the ratio id
        /// as an int.
        /// </summary>
        public string RatioId { get; set; }
        public string AlternateNumber { get; set; }

        #region Constructors

        public FormulaKey()
        {
        }
        #endregion
    }
}
