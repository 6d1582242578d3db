/*
 * Collects what is reported after one scale mix. This covers the scale device, formula and product
 * identifiers, total weights, the aborted, recalculated, removal and print flags, and vehicle and
 * repair-order details. It also holds six label message lines, VOC and hazardous-content figures,
 * the per-ingredient ScaleMixPour list and the ScaleMixLabel. The mix account ID travels encrypted
 * under the contract and XML name "RxA". It is decrypted only when MixAccountID is read, through a
 * new Cryptographer each time. The other values are plain settable properties that the long
 * constructor copies in unchanged.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using MITEVEX.LANNERO.Common;
using MITEVEX.LANNERO.Domain.Scale;

namespace MITEVEX.LANNERO.Domain.Scale
{
    [DataContract]
    public class ScaleMixResults
    {

        /// <summary>
        /// Holds the mix account ID in its encrypted form. No member of this class writes a
        /// decrypted value into it.
        /// </summary>
        private string _mixAccountID;

        /// <summary>
        /// Serialized as "RxA" by both the data-contract serializer and XmlSerializer, so renaming
        /// the property leaves the wire name as it is. Get and set pass the encrypted text through
        /// untouched.
        /// </summary>
        [DataMember(Name = "RxA")]
        [XmlElement(ElementName = "RxA")]
        public String EncryptedMixAccountID
        {
            get
            {
                return _mixAccountID;
            }
            set
            {
                _mixAccountID = value;
            }
        }
        [DataMember]
        public string UniqueFormulaNumber { get; set; }
        [DataMember]
        public bool IsCustomManufacturer { get; set; }
        [DataMember]
        public string SpectralID { get; set; }

        /// <summary>
        /// Excluded from both serializers because it is derived from the encrypted field. Each read
        /// decrypts again, so any exception thrown by Decrypt comes out of this getter.
        /// </summary>
        [IgnoreDataMember]
        [XmlIgnore]
        public string MixAccountID
        {
            get { return DecryptValue(_mixAccountID); }
        }

        [DataMember]
        public int MixQueueID { get; set; }

        [DataMember]
        public string TransactionID { get; set; }

        [DataMember]
        public string ScaleModel { get; set; }

        [DataMember]
        public string ScaleSerialNumber { get; set; }

        [DataMember]
        public string ScaleVersion { get; set; }

        [DataMember]
        public string PaintLabelID { get; set; }

        [DataMember]
        public string SalesNumber { get; set; }

        [DataMember]
        public string AlternateNumber { get; set; }

        [DataMember]
        public string RexNumber { get; set; }

        [DataMember]
        public string BrandID { get; set; }

        [DataMember]
        public string QualityID { get; set; }

        [DataMember]
        public string ProductType { get; set; }

        [DataMember]
        public string CategoryCode { get; set; }

        [DataMember]
        public string RatioID { get; set; }

        /// <summary>
        /// Stored as given. Nothing here checks it against the sum of the MixPours weights.
        /// </summary>
        [DataMember]
        public decimal TotalGallonWeight { get; set; }

        [DataMember]
        public decimal TotalGramWeight { get; set; }

       /// <summary>
       /// Filled from the constructor's unitOfMeasure argument as free text.
       /// </summary>
       [DataMember]
        public string UnitOfMeasurement { get; set; }

        /// <summary>
        /// Stored as passed, with no time-zone conversion applied here.
        /// </summary>
        [DataMember]
        public DateTime StartDate { get; set; }

        /// <summary>
        /// AbortedMix, RecalculatedMix, RemoveAfterSuccessfulMix and PrintLabel are independent
        /// flags that are never checked against one another.
        /// </summary>
        [DataMember]
        public bool AbortedMix { get; set; }

        [DataMember]
        public bool RecalculatedMix { get; set; }

        [DataMember]
        public bool RemoveAfterSuccessfulMix { get; set; }

        [DataMember]
        public bool PrintLabel { get; set; }

        [DataMember]
        public string MfgDescription { get; set; }

        [DataMember]
        public string MfgColorCode { get; set; }

        [DataMember]
        public string MfgModel { get; set; }

        [DataMember]
        public string VinCode { get; set; }

        [DataMember]
        public string VehiclePartID { get; set; }

        [DataMember]
        public string VocSprayBoothID { get; set; }

        [DataMember]
        public string VocVehicleCategoryID { get; set; }

        [DataMember]
        public string VocProductCategoryID { get; set; }

        /// <summary>
        /// The refinish hours and both multipliers are strings, so any arithmetic on them has to
        /// parse them first.
        /// </summary>
        [DataMember]
        public string RefinishHours { get; set; }

        [DataMember]
        public string RefinishHourSWMultiplier { get; set; }

        [DataMember]
        public string RefinishHourUserMultiplier { get; set; }

        [DataMember]
        public string RONumber { get; set; }

        [DataMember]
        public string RepairCustomerName { get; set; }

        /// <summary>
        /// The label text is six separate lines rather than a collection. The constructor fills all
        /// six by position.
        /// </summary>
        [DataMember]
        public string LabelMessage1 { get; set; }

        [DataMember]
        public string LabelMessage2 { get; set; }

        [DataMember]
        public string LabelMessage3 { get; set; }

        [DataMember]
        public string LabelMessage4 { get; set; }

        [DataMember]
        public string LabelMessage5 { get; set; }

        [DataMember]
        public string LabelMessage6 { get; set; }

        /// <summary>
        /// The lead, VOC, cadmium, chromate, nonvolatile and VHAPS figures are decimals supplied by
        /// the caller. Nothing here calculates them from the pours.
        /// </summary>
        [DataMember]
        public decimal LeadPercentage { get; set; }

        [DataMember]
        public decimal TotalVOCCount { get; set; }

        [DataMember]
        public decimal CadmiumCount { get; set; }

        [DataMember]
        public decimal ChromateCount { get; set; }

        [DataMember]
        public decimal NonvolatileVolumeCount { get; set; }

        [DataMember]
        public decimal NonvolatileMaterialCount { get; set; }

        [DataMember]
        public decimal VOCLessExemptCount { get; set; }

        [DataMember]
        public decimal VOCVolumeLessExempt { get; set; }

        [DataMember]
        public decimal VhapsCoating { get; set; }

        [DataMember]
        public decimal VhapsSolids { get; set; }

        /// <summary>
        /// Stores the passed list reference, so a null list stays null.
        /// </summary>
        [DataMember]
        public List<ScaleMixPour> MixPours { get; set; }

        [DataMember]
        public ScaleMixLabel MixLabel { get; set; }

        /// <summary>
        /// Has no constructor parameter, so it stays null unless set afterwards.
        /// </summary>
        [DataMember]
        public string DisplayUnitName { get; set; }


        public ScaleMixResults()
        {
        }

        /// <summary>
        /// Copies every argument unchanged. encryptedMixAccountID goes straight into the backing
        /// field without being decrypted. The last three arguments fill UniqueFormulaNumber,
        /// IsCustomManufacturer and SpectralID, which are assigned first. DisplayUnitName is left
        /// null.
        /// </summary>
        public ScaleMixResults(string encryptedMixAccountID, int mixQueueID, string transactionID, string scaleModel, string scaleSerialNumber, string scaleVersion,
            string paintLabelID, string salesNumber, string alternateNumber, string rexNumber, string brandID, string qualityID,
            string productType, string categoryCode, string ratioID, decimal totalGallonWeight,
            decimal totalGramWeight, string unitOfMeasure, DateTime startDate, bool abortedMix, bool recalculatedMix, bool removeAfterSuccessfulMix,
            bool printLabel, string mfgDescription, string mfgColorCode, string mfgModel, string vinCode, string vehiclePartID, string vocSprayBoothID,
            string vocVehicleCategoryID, string vocProductCategoryID, string refinishHours, string refinishHourSWMultiplier,string refinishHourUserMultiplier,
            string roNumber, string repairCustomerName, string labelMessage1, string labelMessage2, string labelMessage3, string labelMessage4, string labelMessage5,
            string labelMessage6, decimal leadPercentage, decimal totalVOCCount, decimal cadmiumCount, decimal chromateCount, decimal nonVolatileVolumeCount, decimal nonVolatileMaterialCount,
            decimal vocLessExemptCount, decimal vocVolumeLessExempt, decimal vhapsCoating, decimal vhapsSolids, List<ScaleMixPour> mixPour, ScaleMixLabel mixLabel,string uniqueFormulaNumber
            , bool isCustomManufacturer,string spectralId
            )
        {
            UniqueFormulaNumber = uniqueFormulaNumber;
            IsCustomManufacturer = isCustomManufacturer;
            SpectralID = spectralId;
            _mixAccountID = encryptedMixAccountID;
            MixQueueID = mixQueueID;
            TransactionID = transactionID;
            ScaleModel = scaleModel;
            ScaleSerialNumber = scaleSerialNumber;
            ScaleVersion = scaleVersion;
            PaintLabelID = paintLabelID;
            SalesNumber = salesNumber;
            AlternateNumber = alternateNumber;
            RexNumber = rexNumber;
            BrandID = brandID;
            QualityID = qualityID;
            ProductType = productType;
            CategoryCode = categoryCode;
            RatioID = ratioID;
            TotalGallonWeight = totalGallonWeight;
            TotalGramWeight = totalGramWeight;
            UnitOfMeasurement = unitOfMeasure;
            StartDate = startDate;
            AbortedMix = abortedMix;
            RecalculatedMix = recalculatedMix;
            RemoveAfterSuccessfulMix = removeAfterSuccessfulMix;
            PrintLabel = printLabel;
            MfgDescription = mfgDescription;
            MfgColorCode = mfgColorCode;
            MfgModel = mfgModel;
            VinCode = vinCode;
            VehiclePartID = vehiclePartID;
            VocSprayBoothID = vocSprayBoothID;
            VocVehicleCategoryID = vocVehicleCategoryID;
            VocProductCategoryID = vocProductCategoryID;
            RefinishHours = refinishHours;
            RefinishHourSWMultiplier = refinishHourSWMultiplier;
            RefinishHourUserMultiplier = refinishHourUserMultiplier;
            RONumber = roNumber;
            RepairCustomerName = repairCustomerName;
            LabelMessage1 = labelMessage1;
            LabelMessage2 = labelMessage2;
            LabelMessage3 = labelMessage3;
            LabelMessage4 = labelMessage4;
            LabelMessage5 = labelMessage5;
            LabelMessage6 = labelMessage6;
            LeadPercentage = leadPercentage;
            TotalVOCCount = totalVOCCount;
            CadmiumCount = cadmiumCount;
            ChromateCount = chromateCount;
            NonvolatileVolumeCount = nonVolatileVolumeCount;
            NonvolatileMaterialCount = nonVolatileMaterialCount;
            VOCLessExemptCount = vocLessExemptCount;
            VOCVolumeLessExempt = vocVolumeLessExempt;
            VhapsCoating = vhapsCoating;
            VhapsSolids = vhapsSolids;
            MixPours = mixPour;
            MixLabel = mixLabel;
        }

        /// <summary>
        /// Creates a fresh Cryptographer on every call and returns whatever its Decrypt gives for
        /// the stored text. How null or malformed input is handled is left to Cryptographer.
        /// </summary>
        private string DecryptValue(string value)
        {
            var cryptographer = new Cryptographer();
            return cryptographer.Decrypt(value);
        }

    }
}
