/*
 * Carries one scale mix job as a data-contract object: its queue position, product and vehicle
 * details, VOC and refinish-hour fields, label text, mix label and ingredient recipe. The full
 * constructor copies each argument into a property, except the mix account ID. That ID is first
 * passed through Cryptographer.Encrypt, so MixAccountID then holds the encrypted form. The
 * parameterless constructor leaves every property at its default. Every property carries
 * DataMember, so each one, including DisplayUnitName, which neither constructor sets, is part of
 * the serialized shape.
 */
using MITEVEX.LANNERO.Common;
using MITEVEX.LANNERO.Domain.Formula.Mix;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MITEVEX.LANNERO.Domain.Scale
{
    /// <summary>
    /// Both attributes are applied, so the type works with data-contract serializers and with those
    /// that honor Serializable. A new property left without DataMember stays out of the
    /// data-contract form.
    /// </summary>
    [DataContract]
    [Serializable]
    public class ScaleFormula

    {

        /// <summary>
        /// Leaves every property at its default for callers that fill the object one property at a
        /// time. Nothing is encrypted on this path, so a MixAccountID assigned later is stored as
        /// given.
        /// </summary>
        public ScaleFormula()
        {
        }
        /// <summary>
        /// The parameter list is long and mostly strings, so swapping two adjacent string arguments
        /// still compiles; callers must match positions with care. Values that look numeric, such
        /// as refinish hours and the two multipliers, arrive and stay as strings.
        /// </summary>
        public ScaleFormula(string mixAccountID, int mixQueueID, int mixQueueSequenceID, string transactionID, string salesNumber, string alternateNumber,
            decimal mixQuantity, string unitOfMeasure, Container container, string dateCreated, string mfgDescription,string mfgColorCode, string mfgModel,
            string vinCode, string vehiclePartID, string vocSprayBoothID, string vocVehicleCategoryID, string vocProductCategoryID,
            string refinishHours, string refinishHourSWMultiplier, string refinishHourUserMultiplier, string scaleFormulaDisplay, string paintLabelID, string rexNumber,
            string qualityID, string productType, string brandID, string categoryCode, string ratioID, bool removeAfterSuccessfulMix, bool printLabel,
            string repairCustomerName, string roNumber, string labelMessage1, string labelMessage2, string labelMessage3, string labelMessage4, string labelMessage5, string labelMessage6, 
            string applicationID, ScaleMixLabel mixLabel, List<ScaleIngredient> mixRecipe, string uniqueFormulaNumber, bool isCustomManufacturer, string spectralId)
        {
            UniqueFormulaNumber = uniqueFormulaNumber;
            IsCustomManufacturer = isCustomManufacturer;
            SpectralID = spectralId;
            // Encrypted at construction. Reading MixAccountID afterward returns whatever Encrypt
            // produced, not the argument passed in.
            MixAccountID = EncryptValue(mixAccountID);
            MixQueueID = mixQueueID;
            MixQueueSequenceID = mixQueueSequenceID;
            TransactionID = transactionID;
            SalesNumber = salesNumber;
            AlternateNumber = alternateNumber;
            MixQuantity = mixQuantity;
            UnitOfMeasure = unitOfMeasure;
            Container = container;
            DateCreated = dateCreated;
            MfgDescription = mfgDescription;
            MfgColorCode = mfgColorCode;
            MfgModel = mfgModel;
            VinCode = vinCode;
            VehiclePartID = vehiclePartID;
            VocSprayBoothID = vocSprayBoothID;
            VocVehicleCategoryID = vocVehicleCategoryID;
            VocProductCategoryID = vocProductCategoryID;
            RefinishHours = refinishHours;
            RefinishHourSwMultiplier = refinishHourSWMultiplier;
            RefinishHourUserMultiplier = refinishHourUserMultiplier;
            ScaleFormulaDisplay = scaleFormulaDisplay; ;
            PaintLabelID = paintLabelID;
            RexNumber = rexNumber;
            QualityID = qualityID;
            ProductType = productType;
            BrandID = brandID;
            CategoryCode = categoryCode;
            RatioID = ratioID;
            RemoveAfterSuccessfulMix = removeAfterSuccessfulMix;
            PrintLabel = printLabel;
            RepairCustomerName = repairCustomerName;
            RONumber = roNumber;
            LabelMessage1 = labelMessage1;
            LabelMessage2 = labelMessage2;
            LabelMessage3 = labelMessage3;
            LabelMessage4 = labelMessage4;
            LabelMessage5 = labelMessage5;
            LabelMessage6 = labelMessage6;
            ApplicationID = applicationID;
            MixLabel = mixLabel;
            MixRecipe = mixRecipe;
        }

        /// <summary>
        /// Creates a new Cryptographer on each call and returns the result of its Encrypt method
        /// for the value.
        /// </summary>
        private string EncryptValue(string value)
        {
            var cryptographer = new Cryptographer();
            return cryptographer.Encrypt(value);
        }


        #region Public Properties
        [DataMember]
        public string UniqueFormulaNumber{ get; set; }

        [DataMember]
        public bool IsCustomManufacturer { get; set; }

        [DataMember]
        public string SpectralID { get; set; }

        /// <summary>
        /// Holds the encrypted value when set by the full constructor. The public setter, however,
        /// stores any string without encrypting it.
        /// </summary>
        [DataMember]
        public string MixAccountID { get; set; }

        [DataMember]
        public int MixQueueID { get; set; }

        [DataMember]
        public int MixQueueSequenceID { get; set; }

        [DataMember]
        public string TransactionID { get; set; }

        [DataMember]
        public string SalesNumber { get; set; }

        [DataMember]
        public string AlternateNumber { get; set; }

        [DataMember]
        public decimal MixQuantity { get; set; }

        [DataMember]
        public string UnitOfMeasure { get; set; }

        [DataMember]
        public Container Container { get; set; }

        [DataMember]
        public string DateCreated { get; set; }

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
        /// Kept as text. Any caller that needs a number must parse it and deal with empty or
        /// unexpected formats itself.
        /// </summary>
        [DataMember]
        public string RefinishHours { get; set; }

        [DataMember]
        public string RefinishHourSwMultiplier { get; set; }

        [DataMember]
        public string RefinishHourUserMultiplier { get; set; }

        [DataMember]
        public string ScaleFormulaDisplay { get; set; }

        [DataMember]
        public string PaintLabelID { get; set; }

        [DataMember]
        public string RexNumber { get; set; }

        [DataMember]
        public string QualityID { get; set; }

        [DataMember]
        public string ProductType { get; set; }

        [DataMember]
        public string BrandID { get; set; }

        [DataMember]
        public string CategoryCode { get; set; }

        [DataMember]
        public string RatioID { get; set; }

        [DataMember]
        public bool RemoveAfterSuccessfulMix { get; set; }
        [DataMember]
        public bool PrintLabel { get; set; }

        [DataMember]
        public string RepairCustomerName { get; set; }

        [DataMember]
        public string RONumber { get; set; }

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

        [DataMember]
        public string ApplicationID { get; set; }

        [DataMember]
        public ScaleMixLabel MixLabel { get; set; }

        /// <summary>
        /// The constructor stores the caller's list reference rather than a copy. Later changes the
        /// caller makes to that list show up here.
        /// </summary>
        [DataMember]
        public List<ScaleIngredient> MixRecipe { get; set; }

        /// <summary>
        /// Neither constructor sets this, so it stays null until assigned.
        /// </summary>
        [DataMember]
        public string DisplayUnitName { get; set; }

        #endregion
    }
}
