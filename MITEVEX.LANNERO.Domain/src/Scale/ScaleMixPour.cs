/*
 * Records one ingredient pour on the scale: which ingredient, its start time and duration, actual
 * and target weights in grams and gallons, per-gallon prices in three currencies, and density.
 * Costs are not stored; they are computed as a gallon price times ActualGallons. Gram weights are
 * kept at full precision and read back rounded to one decimal place. Amount is an alias for
 * ActualGramWeight, so it also yields the rounded value.
 */
using System;
using System.Runtime.Serialization;
using MITEVEX.LANNERO.Domain.UnitSystem;

namespace MITEVEX.LANNERO.Domain.Scale
{
    [DataContract]
    public class ScaleMixPour
    {
        /// <summary>
        /// These fields hold the raw weights. The public getters round on every read, so the full
        /// precision stays stored.
        /// </summary>
        private decimal _actualGramWeight;
        private decimal _targetGramWeight;


        [DataMember]
        public decimal UsGallonCost { get; set; }

        [DataMember]
        public decimal CanadianGallonCost { get; set; }

        [DataMember]
        public decimal EuGallonCost { get; set; }

        //zero x anything = zero
        public decimal UsCost { get { return UsGallonCost * ActualGallons; } }
        /// <summary>
        /// Works like UsCost: 2.5 per gallon times 0.4 gallons gives 1.0. The cost properties are
        /// not DataMembers, so a deserialized pour recomputes them from its serialized prices and
        /// gallons.
        /// </summary>
        public decimal CanadianCost { get { return CanadianGallonCost * ActualGallons; } }
        public decimal EuCost { get { return EuGallonCost * ActualGallons; } }


        public ScaleMixPour()
        {
        }

        /// <summary>
        /// The three cost arguments are per-gallon prices and go into the *GallonCost properties.
        /// The gram weights are written straight into the fields, so no rounding happens at
        /// construction.
        /// </summary>
        public ScaleMixPour(string mixIngredientRexNumber, string mixIngredientSalesNumber,
            string mixIngredientColorName, string mixIngredientQualityID, int pourID, DateTime startTime, int duration,
            decimal actualGramWeight, decimal actualGallons, decimal targetGramWeight, decimal targetGallons,
            decimal usCost, decimal canadianCost, decimal euCost
            )
        {
            UsGallonCost = usCost;
            CanadianGallonCost = canadianCost;
            EuGallonCost = euCost;

            MixIngredientRexNumber = mixIngredientRexNumber;
            MixIngredientSalesNumber = mixIngredientSalesNumber;
            MixIngredientColorName = mixIngredientColorName;
            MixIngredientQualityID = mixIngredientQualityID;
            PourID = pourID;
            StartTime = startTime;
            Duration = duration;
            _actualGramWeight = actualGramWeight;
            ActualGallons = actualGallons;
            _targetGramWeight = targetGramWeight;
            TargetGallons = targetGallons;
        }

        [DataMember]
        public string MixIngredientRexNumber { get; set; }

        [DataMember]
        public string MixIngredientSalesNumber { get; set; }

        [DataMember]
        public string MixIngredientColorName { get; set; }

        [DataMember]
        public string MixIngredientQualityID { get; set; }

        [DataMember]
        public int PourID { get; set; }

        [DataMember]
        public DateTime StartTime { get; set; }

        [DataMember]
        public int Duration { get; set; }

        [DataMember]
        public decimal ActualGramWeight
        {
            // Rounds half away from zero to one decimal place. For example, 12.25 reads as 12.3,
            // where the default banker's rounding would give 12.2.
            get { return Math.Round(_actualGramWeight, 1, MidpointRounding.AwayFromZero); }
            set { _actualGramWeight = value; }
        }

        [DataMember]
        public decimal ActualGallons { get; set; }

        [DataMember]
        public decimal TargetGramWeight
        {
            get { return Math.Round(_targetGramWeight, 1, MidpointRounding.AwayFromZero); }
            set { _targetGramWeight = value; }
        }
        [DataMember]
        public decimal TargetGallons { get; set; }
        /// <summary>
        /// Reads and writes go through ActualGramWeight, so setting 3.456 and then reading it back
        /// returns 3.5.
        /// </summary>
        [DataMember]
        public decimal Amount
        {
            get { return ActualGramWeight; }
            set { ActualGramWeight = value; }
        }
        /// <summary>
        /// This is not a DataMember, so the data contract does not carry it.
        /// </summary>
        public string UnitOfAmount { get; set; }

        #region cost calc

        [DataMember]
        public decimal Density { get; set; }

        /// <summary>
        /// Always reports pounds per gallon, whatever Density holds. It is not serialized.
        /// </summary>
        public UnitOfDensity UnitOfDensity
        {
            get { return UnitOfDensity.PoundsPerGallon; }
        }

        #endregion

    }
}
