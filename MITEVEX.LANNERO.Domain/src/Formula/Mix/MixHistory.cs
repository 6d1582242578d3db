/*
 * Records one mix history entry: job ID, time, manufacturer code, order and sales numbers, ounces,
 * user, status flags and technician rating. Most values live in readonly fields behind
 * expression-bodied getters and are fixed by the constructor; DateAndTime, ActualOunces,
 * TotalGramWeight and MixAmount can be changed afterwards. MixAmount is not a constructor argument
 * and reads 0 until set.
 */
using System;

namespace MITEVEX.LANNERO.Domain.Formula.Mix
{
    public class MixHistory
    {
        private readonly string _mixHistoryJobID;
        private readonly string _mfgCode;
        private readonly string _RONumber;
        private readonly string _salesNumber;
        private readonly string _alternateNumber;
        private readonly string _user;
        private readonly bool _isAbortedFormula;
        private readonly bool _isRecalculatedFormula;
        private readonly bool _isSavedAsMix;
        private readonly bool _isSprayableMix;
        private readonly string _technicianRating;
        /// <summary>
        /// Not readonly because DateAndTime has a setter.
        /// </summary>
        private DateTime _dateAndTime;

        /// <summary>
        /// ActualOunces and TotalGramWeight are written through their auto-properties, not through
        /// fields, so they stay writable after construction.
        /// </summary>
        public MixHistory(string mixHistoryJobID, DateTime dateAndTime, string mfgCode, string roNumber, string salesNumber, string alternateNumber, decimal actualOunces, string user, bool isAbortedFormula, bool isRecalculatedFormula, bool isSavedAsMix, bool isSprayableMix, string technicianRating, decimal totalGramWeight)
        {
            _mixHistoryJobID = mixHistoryJobID;
            _dateAndTime = dateAndTime;
            _mfgCode = mfgCode;
            _RONumber = roNumber;
            _salesNumber = salesNumber;
            _alternateNumber = alternateNumber;
            ActualOunces = actualOunces;
            _user = user;
            _isAbortedFormula = isAbortedFormula;
            _isRecalculatedFormula = isRecalculatedFormula;
            _isSavedAsMix = isSavedAsMix;
            _isSprayableMix = isSprayableMix;
            _technicianRating = technicianRating;
            TotalGramWeight = totalGramWeight;
        }
        public decimal TotalGramWeight { get; set; }
        public decimal MixAmount { get; set; }
        public string MixHistoryJobID => _mixHistoryJobID;

        public DateTime DateAndTime
        {
            get { return _dateAndTime; }
            set { _dateAndTime = value;  }
        }

        public string MfgCode => _mfgCode;

        public string RONumber => _RONumber;

        public string SalesNumber => _salesNumber;

        public string AlternateNumber => _alternateNumber;

        public decimal ActualOunces { get; set; }

        public string User => _user;

        /// <summary>
        /// The four status flags are independent booleans; nothing here stops more than one of them
        /// from being true.
        /// </summary>
        public bool IsAbortedFormula => _isAbortedFormula;

        public bool IsRecalculatedFormula => _isRecalculatedFormula;

        public bool IsSavedAsMix => _isSavedAsMix;

        public bool IsSprayableMix => _isSprayableMix;
        public string TechnicianRating => _technicianRating;
    }
}
