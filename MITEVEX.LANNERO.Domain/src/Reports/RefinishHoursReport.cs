/*
 * Carries one report row per repair order: refinish hours, the ounces used for three groups
 * labelled Cc, Coc and Pr, a per-refinish-hour figure for each group, and the mixer and mix
 * account. The constructor fixes every value and the getters read them back. RefinishHours is the
 * only getter that changes its value on the way out, by rounding it.
 */
using System;

namespace MITEVEX.LANNERO.Domain.Reports
{
    public class RefinishHoursReport
    {
        #region Private Fields
        private readonly string _roNumber;
        private readonly decimal _refinishHours;
        private readonly decimal _ccOunces;
        private readonly decimal _cocOunces;
        private readonly decimal _prOunces;
        private readonly decimal _ccOuncesPerRefinishHour;
        private readonly decimal _cocOuncesPerRefinishHour;
        private readonly decimal _prOuncesPerRefinishHour;
        private readonly string _mixer;
        private readonly string _mixAccountId;
        #endregion 

        #region Constructors
        /// <summary>
        /// Takes the per-hour figures exactly as supplied. Nothing here derives them from the
        /// ounces and hours or checks them against those values.
        /// </summary>
        public RefinishHoursReport(string roNumber, decimal refinishHours, decimal ccOunces, decimal cocOunces, decimal prOunces, decimal ccOuncesPerRefinishHour, decimal cocOuncesPerRefinishHour, decimal prOuncesPerRefinishHour, string mixer, string mixAccountId)
        {
            _roNumber = roNumber;
            _refinishHours = refinishHours;
            _ccOunces = ccOunces;
            _cocOunces = cocOunces;
            _prOunces = prOunces;
            _ccOuncesPerRefinishHour = ccOuncesPerRefinishHour;
            _cocOuncesPerRefinishHour = cocOuncesPerRefinishHour;
            _prOuncesPerRefinishHour = prOuncesPerRefinishHour;
            _mixer = mixer;
            _mixAccountId = mixAccountId;
        }
        #endregion 

        #region Properties

        public string RoNumber
        {
            get { return _roNumber; }
        }

        public decimal RefinishHours
        {
            // Rounds to one decimal place on every read, while the stored field keeps full
            // precision. Math.Round on a decimal uses banker's rounding by default, so 2.25 reads
            // as 2.2 and 2.35 reads as 2.4.
            get { return Math.Round(_refinishHours, 1); }
        }

        public decimal CcOunces
        {
            get { return _ccOunces; }
        }

        public decimal CocOunces
        {
            get { return _cocOunces; }
        }

        public decimal PrOunces
        {
            get { return _prOunces; }
        }

        public decimal CcOuncesPerRefinishHour
        {
            get { return _ccOuncesPerRefinishHour; }
        }

        public decimal CocOuncesPerRefinishHour
        {
            get { return _cocOuncesPerRefinishHour; }
        }

        public decimal PrOuncesPerRefinishHour
        {
            get { return _prOuncesPerRefinishHour; }
        }

        public string Mixer
        {
            get { return _mixer; }
        }

        /// <summary>
        /// The property is spelled with an upper-case ID, unlike the field and the constructor
        /// parameter. Code that binds by property name must use this spelling.
        /// </summary>
        public string MixAccountID
        {
            get { return _mixAccountId; }
        }
        #endregion

    }
}
