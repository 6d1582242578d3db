/*
 * Carries the values one page hands to another as a serializable SearchParameters subclass. Each
 * parameterized constructor passes the search type to the base and then fills one group of fields.
 * The groups are the mix queue id alone, a ratio with quantity and unit, an alternate number with
 * quantity and unit, or ufn, sales number and brand with ratio, quantity and unit. Other
 * properties are set through their setters, and IsEmpty lets a receiver check whether any core
 * identifier arrived.
 */
using System;
using MITEVEX.LANNERO.Common.Constants;
using MITEVEX.LANNERO.Common.Serialization;

namespace MITEVEX.LANNERO.Navigation.Parameters
{
    [Serializable]
    public class MixOnScaleParameter : SearchParameters
    {
        public string MixQueueId { get; set; }
        public string Ufn { get; set; }
        public string SalesNumber { get; set; }
        public string BrandID { get; set; }
        [SerializeAsInt32]
        public FormulaType FormulaType { get; set; }
        public string PaintLabelId { get; set; }
        public string QualityID { get; set; }
        public string AlternateNumber { get; set; }
        public string FormulaNumber { get; set; }
        public int RatioID { get; set; }
        public decimal Quantity { get; set; }
        public string UomId { get; set; }
        public string ModelCode { get; set; }
        public string DivisionCode { get; set; }
        public string AccentCode { get; set; }
        public string ExteriorCode { get; set; }
        public bool OrphanedAccent { get; set; }
        public string VehiclePartId { get; set; }
        public string ManufacturerColorCode { get; set; }
        public string ManufacturerName { get; set; }
        public int MeasurementId { get; set; }
        public string RONumber { get; set; }
        public string ColorName { get; set; }
        public string FleetCode { get; set; }
        public string SupplierCode { get; set; }
        public string CompetitorNumber { get; set; }
        public string CategoryCode { get; set; }

        /// <summary>
        /// Returns true only when all nine string identifiers tested here are null or empty and
        /// both RatioID and Quantity are zero. FormulaType, the vehicle codes, MeasurementId and
        /// the other fields are not checked, so an instance carrying only ModelCode still reports
        /// empty.
        /// </summary>
        public bool IsEmpty()
        {
            return string.IsNullOrEmpty(MixQueueId) &&
                string.IsNullOrEmpty(Ufn) &&
                string.IsNullOrEmpty(SalesNumber) &&
                string.IsNullOrEmpty(BrandID) &&
                string.IsNullOrEmpty(PaintLabelId) &&
                string.IsNullOrEmpty(QualityID) &&
                string.IsNullOrEmpty(AlternateNumber) &&
                string.IsNullOrEmpty(FormulaNumber) &&
                string.IsNullOrEmpty(UomId) &&
                RatioID == 0 &&
                Quantity == 0;
        }       

        /// <summary>
        /// Constructor for Mix in Que On Scale.
        /// </summary>
        public MixOnScaleParameter() { }

        /// <summary>
        /// Constructor for Mix in Que On Scale.
        /// </summary>
        /// <param name="searchType"></param>
        /// <param name="mixQueueId"></param>
        public MixOnScaleParameter(SearchType searchType, string mixQueueId)
            : base(searchType)
        {
            MixQueueId = mixQueueId;
        }

        /// <summary>
        /// Chosen over the alternate-number overload when the second argument is an int, so (type,
        /// 5, 1.5m, uom) lands here.
        /// </summary>
        public MixOnScaleParameter(SearchType searchType, int ratioId, decimal quantity, string uomId)
            : base(searchType)
        {
            RatioID = ratioId;
            Quantity = quantity;
            UomId = uomId;
        }

        /// <summary>
        /// RatioID stays 0 here, so IsEmpty turns false only through AlternateNumber, a non-zero
        /// Quantity or UomId.
        /// </summary>
        public MixOnScaleParameter(SearchType searchType, string alternateNumber, decimal quantity, string uomId)
            : base(searchType)
        {
            AlternateNumber = alternateNumber;
            Quantity = quantity;
            UomId = uomId;
        }

        /// <summary>
        /// MixQueueId, AlternateNumber and the vehicle fields keep their defaults.
        /// </summary>
        public MixOnScaleParameter(SearchType searchType, string ufn, string salesNumber, string brandID, int ratioId, decimal quantity, string uomId)
            : base(searchType)
        {
            this.Ufn = ufn;
            this.SalesNumber = salesNumber;
            this.BrandID = brandID;
            this.RatioID = ratioId;
            this.Quantity = quantity;
            this.UomId = uomId;
        }
    }
}
