/*
 * Holds what goes on a mix label: quality, company and product names, application layer, photo
 * indicator, cost suffix, mix ratio, alternate reason, copy count and formula type. The vehicle
 * usage is nested as a ScaleMixUsage. The class is marked for both data-contract and binary
 * serialization, and every property is a DataMember. AlternateEffectiveDate alone is excluded from
 * XML serialization. The parameterless constructor leaves all values at their defaults for
 * deserializers.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using MITEVEX.LANNERO.Common.Constants;
using MITEVEX.LANNERO.ScaleIntegration.ScaleManager;

namespace MITEVEX.LANNERO.Domain.Scale
{
    [DataContract]
    [Serializable]
    public class ScaleMixLabel
    {
        public ScaleMixLabel()
        {
        }

        /// <summary>
        /// AlternateEffectiveDate has no parameter here and stays null. The ScaleMixUsage is stored
        /// as the passed reference, not a copy.
        /// </summary>
        public ScaleMixLabel(string qualityName, string companyName, string applicationLayerID,
         string applicationLayerName, string photoIndicator, string costSuffix, string mixRatio,
         string alternateReason, string product, string productName, int labelCopies, FormulaType formulaType,
         ScaleMixUsage scaleMixUsage)
        {
            QualityName = qualityName;
            CompanyName = companyName;
            ApplicationLayerID = applicationLayerID;
            ApplicationLayerName = applicationLayerName;
            PhotoIndicator = photoIndicator;
            CostSuffix = costSuffix;
            MixRatio = mixRatio;
            AlternateReason = alternateReason;
            Product = product;
            ProductName = productName;
            LabelCopies = labelCopies;
            FormulaType = formulaType;
            ScaleMixUsage = scaleMixUsage;
        }

        [DataMember]
        public string QualityName { get; set; }
        [DataMember]
        public string CompanyName { get; set; }
        [DataMember]
        public string ApplicationLayerID { get; set; }
        [DataMember]
        public string ApplicationLayerName { get; set; }
        [DataMember]
        public string PhotoIndicator { get; set; }
        [DataMember]
        public string CostSuffix { get; set; }
        [DataMember]
        public string MixRatio { get; set; }
        [DataMember]
        public string AlternateReason { get; set; }
        [DataMember]
        public string Product { get; set; }
        [DataMember]
        public string ProductName { get; set; }
        [DataMember]
        public int LabelCopies { get; set; }
        [DataMember]
        public FormulaType FormulaType { get; set; }
        [DataMember]
        public ScaleMixUsage ScaleMixUsage { get; set; }
        /// <summary>
        /// A label without an alternate date carries null. XmlIgnore keeps the value out of
        /// XmlSerializer output, while the data-contract serializer still writes it.
        /// </summary>
        [DataMember]
        [XmlIgnore] public DateTime? AlternateEffectiveDate { get; set; }
    }
}
