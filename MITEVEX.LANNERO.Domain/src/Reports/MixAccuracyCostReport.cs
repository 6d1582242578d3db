/*
 * One row of the mix accuracy report. It compares target and actual ounces, grams, mixed amounts
 * and costs for a mix, with costs kept for US, CAN and EU along with flags for which of them
 * exist. ActualCost and TargetCost return an assigned value. While that value is 0 and the
 * currency code is CAD or USD, they return the US cost instead. MixJobId, the gram amounts and the
 * mixed amounts are not set by the constructor and have to be assigned afterwards.
 */
using System;

namespace MITEVEX.LANNERO.Domain.Reports
{
    public class MixAccuracyCostReport
    {
        private readonly string _roNumber;
        private readonly string _mixer;
        private readonly string _mfgCode;
        private readonly string _salesNumber;
        private readonly string _alternateNumber;
        private readonly string _mixType;
        /// <summary>
        /// These three flags are only stored. None of the shown getters checks them.
        /// </summary>
        private readonly bool _usCostAvailable;
        private readonly bool _canCostAvailable;
        private readonly bool _euCostAvailable;
        private readonly decimal _usActualCost;
        private readonly decimal _canActualCost;
        private readonly decimal _euActualCost;
        private readonly decimal _usTargetCost;
        private readonly decimal _canTargetCost;
        private readonly int _numberOfIngredients; 
        private readonly string _currencyCode;
        private readonly decimal _euTargetCost;
        /// <summary>
        /// Not readonly, so the MixDate setter can change it.
        /// </summary>
        private DateTime _mixDate;
        /// <summary>
        /// Zero means not assigned. ActualCost may then fall back to UsActualCost.
        /// </summary>
        private decimal _actualCost;
        private decimal _targetCost;

         /// <summary>
         /// targetOunces and actualOunces go into settable properties. _actualCost, _targetCost,
         /// MixJobId and the gram and mixed-amount properties stay 0.
         /// </summary>
         public MixAccuracyCostReport(string roNumber, DateTime mixDate, string mixer, string mfgCode, string salesNumber, string alternateNumber, decimal targetOunces, decimal actualOunces, string mixType, bool usCostAvailable, bool canCostAvailable, bool euCostAvailable, decimal usActualCost, decimal canActualCost, decimal euActualCost, decimal usTargetCost, decimal canTargetCost, decimal euTargetCost, int numberOfIngredients, string currencyCode )
        {
            _roNumber = roNumber;
            _mixDate = mixDate;
            _mixer = mixer;
            _mfgCode = mfgCode;
            _salesNumber = salesNumber;
            _alternateNumber = alternateNumber;
            TargetOunces = targetOunces;
            ActualOunces = actualOunces;
            _mixType = mixType;
            _usCostAvailable = usCostAvailable;
            _canCostAvailable = canCostAvailable;
            _euCostAvailable = euCostAvailable;
            _usActualCost = usActualCost;
            _canActualCost = canActualCost;
            _euActualCost = euActualCost;
            _usTargetCost = usTargetCost;
            _canTargetCost = canTargetCost;
            _numberOfIngredients= numberOfIngredients ;
            _currencyCode = currencyCode;
            _euTargetCost = euTargetCost;
        }

        public string CurrencyCode
        {
            get { return _currencyCode; }
        }

        public string RONumber
        {
            get { return _roNumber; }
        }

        public DateTime MixDate
        {
            get { return _mixDate; }
            set { _mixDate= value;}
        }

        public string Mixer
        {
            get { return _mixer; }
        }

        public string MfgCode
        {
            get { return _mfgCode; }
        }

        public string SalesNumber
        {
            get { return _salesNumber; }
        }

        public string AlternateNumber
        {
            get { return _alternateNumber; }
        }

        public decimal TargetOunces { get; set; }
        public decimal ActualOunces { get; set; }

        public string MixType
        {
            get { return _mixType; }
        }

        public bool UsCostAvailable
        {
            get { return _usCostAvailable; }
        }

        public bool CanCostAvailable
        {
            get { return _canCostAvailable; }
        }

        public bool EuCostAvailable
        {
            get { return _euCostAvailable; }
        }

        public decimal UsActualCost
        {
            get { return _usActualCost; }
        }

        public decimal CanActualCost
        {
            get { return _canActualCost; }
        }

        public decimal EuActualCost
        {
            get { return _euActualCost; }
        }

        public decimal UsTargetCost
        {
            get { return _usTargetCost; }
        }

        public decimal CanTargetCost
        {
            get { return _canTargetCost; }
        }

        /// <summary>
        /// The fallback is UsActualCost for both "CAD" and "USD"; CanActualCost is not read here.
        /// With any other currency code, an unassigned value stays 0.
        /// </summary>
        public decimal ActualCost
        {
            get
            {
                if (_actualCost == 0)
                    if (CurrencyCode == "CAD" || CurrencyCode == "USD")
                        return UsActualCost;

                return _actualCost;
            }
            set
            {
                _actualCost = value;
            }
        }

        /// <summary>
        /// Same rule as ActualCost: zero with "CAD" or "USD" returns UsTargetCost, and otherwise
        /// the stored value is returned.
        /// </summary>
        public decimal TargetCost
        {
            get
            {
                if (_targetCost == 0)
                    if (CurrencyCode == "CAD" || CurrencyCode == "USD")
                        return UsTargetCost;

                return _targetCost;
            }
            set
            {
                _targetCost = value;
            }
        }

        public int NumberOfIngredients
        {
            get { return _numberOfIngredients; }
        }

        public int MixJobId { get; set; }

        public decimal ActualGrams { get; set; }
        public decimal TargetGrams { get; set; }
        public decimal ActualMixedAmount { get; set; }
        public decimal TargetMixedAmount { get; set; }
        public decimal EuTargetCost
        {
            get { return _euTargetCost; }
        }
    }
}
