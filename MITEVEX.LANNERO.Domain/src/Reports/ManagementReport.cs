/*
 * One row of the management report for a mix. It holds who mixed what and where, the mixed
 * quantities as strings, costs in three currencies and precomputed VOC and HAPS figures. Most
 * values are read-only after the main constructor. Date, MixedOunces, MixedGallons, Cost, EuCost,
 * MixedGrams and the public MixedAmount field can be changed later. SprayedGallons is derived from
 * the MixedGallons and PercentSprayed strings. The two static helpers convert between a new
 * sprayed-gallons value and a percentage, so a caller can rescale a row.
 */
using System;

namespace MITEVEX.LANNERO.Domain.Reports
{
    public class ManagementReport
    {
        private readonly string _user;
        private readonly string _manufacturingCode;
        private readonly string _formula;
        private readonly string _alternate;
        private readonly string _additives;
        private readonly string _ratio;

        private readonly string _percentSprayed;
        private readonly string _aborted;
        private readonly string _roNumber;
        private readonly string _sprayBooth;
        private readonly string _sprayBoothId;
        private readonly string _vehicleType;
        private readonly string _vehicleTypeId;
        private readonly string _productCategory;
        private readonly string _productCategoryId;

        private readonly decimal _usCost;
        private readonly decimal _canCost;
        private readonly decimal _hapsPerGallon;
        private readonly decimal _hapsPerGallonEmitted;
        private readonly decimal _hapsSolidsPerGallon;
        private readonly decimal _hapsSolidsPerGallonEmitted;
        private readonly decimal _vocPoundsPerGallon;
        private readonly decimal _vocPoundsPerGallonSprayed;
        private readonly decimal _vocLessExemptPoundsPerGallon;
        private readonly decimal _vocLessExemptPoundsPerGallonSprayed;
        private readonly int _mixJobId;
        private readonly string _mixAccountId;
        private readonly string _repairCustomerName;
        /// <summary>
        /// Zero means not assigned. Cost then falls back to USCost.
        /// </summary>
        private decimal _cost;
        /// <summary>
        /// A public field, not a property. Neither constructor sets it.
        /// </summary>
        public decimal MixedAmount;
        private decimal _euCost;
        private DateTime _date;

        /// <summary>
        /// Leaves every field at its default: strings are null and numbers are 0. Because
        /// Convert.ToDecimal turns a null string into 0, SprayedGallons is 0 for such a row.
        /// </summary>
        public ManagementReport() { }

        /// <summary>
        /// mixedOunces and mixedGallons go into settable auto-properties, and the rest go into
        /// readonly fields. _cost, MixedAmount and MixedGrams are left at 0.
        /// </summary>
        public ManagementReport(string user, DateTime date, string manufacturingCode, string formula, string alternate, string additives, string ratio, string mixedOunces, string mixedGallons, string percentSprayed, string aborted, string roNumber, 
                                string sprayBooth, string sprayBoothId, string vehicleType, string vehicleTypeId, string productCategory, string productCategoryId, decimal usCost, decimal canadianCost, decimal euCost, decimal hapsPerGallon, 
                                decimal hapsPerGallonEmitted, decimal hapsSolidsPerGallon, decimal hapsSolidsPerGallonEmitted, decimal vocPoundsPerGallon, decimal vocPoundsPerGallonSprayed, 
                                decimal vocLessExemptPoundsPerGallon, decimal vocLessExemptPoundsPerGallonSprayed, int mixJobId, string mixAccountId, string repairCustomerName)
        {
            _user = user;
            _date = date;
            _manufacturingCode = manufacturingCode;
            _formula = formula;
            _alternate = alternate;
            _additives = additives;
            _ratio = ratio;
            MixedOunces = mixedOunces;
            MixedGallons = mixedGallons;
            _percentSprayed = percentSprayed;
            _aborted = aborted;
            _roNumber = roNumber;
            _sprayBooth = sprayBooth;
            _sprayBoothId = sprayBoothId;
            _vehicleType = vehicleType;
            _vehicleTypeId = vehicleTypeId;
            _productCategory = productCategory;
            _productCategoryId = productCategoryId;
            _usCost = usCost;
            _canCost = canadianCost;
            _hapsPerGallon = hapsPerGallon;
            _hapsPerGallonEmitted = hapsPerGallonEmitted;
            _hapsSolidsPerGallon = hapsSolidsPerGallon;
            _hapsSolidsPerGallonEmitted = hapsSolidsPerGallonEmitted;
            _vocPoundsPerGallon = vocPoundsPerGallon;
            _vocPoundsPerGallonSprayed = vocPoundsPerGallonSprayed;
            _vocLessExemptPoundsPerGallon = vocLessExemptPoundsPerGallon;
            _vocLessExemptPoundsPerGallonSprayed = vocLessExemptPoundsPerGallonSprayed;
            _mixJobId = mixJobId;
            _mixAccountId = mixAccountId;
            _repairCustomerName = repairCustomerName;
            _euCost = euCost ;
        }

        public string User
        {
            get { return _user; }
        }

        public DateTime Date
        {
            get { return _date; }
            set { _date = value; }
        }

        public string ManufacturingCode
        {
            get { return _manufacturingCode; }
        }

        public string Formula
        {
            get { return _formula; }
        }

        public string Alternate
        {
            get { return _alternate; }
        }

        public string Additives
        {
            get { return _additives; }
        }

        public string Ratio
        {
            get { return _ratio; }
        }

        public string MixedOunces { get; set; }

        public string MixedGallons { get; set; }

       public string PercentSprayed
        {
            get { return _percentSprayed; }
        }

        public string Aborted
        {
            get { return _aborted; }
        }

        public string RoNumber
        {
            get { return _roNumber; }
        }

        public string SprayBooth
        {
            get { return _sprayBooth; }
        }

        public string SprayBoothId
        {
            get { return _sprayBoothId; }
        }

        public string VehicleType
        {
            get { return _vehicleType; }
        }

        public string VehicleTypeId
        {
            get { return _vehicleTypeId; }
        }

        public string ProductCategory
        {
            get { return _productCategory; }
        }

        public string ProductCategoryId
        {
            get { return _productCategoryId; }
        }

        /// <summary>
        /// Zero acts as unset. Until a nonzero value is assigned, the getter returns USCost, so
        /// assigning 0 brings back that fallback rather than giving 0.
        /// </summary>
        public decimal Cost
        {
            get
            {
                if (_cost == 0)
                    return USCost;

                return _cost;
            }

            set
            {
                _cost = value;
            }
        }

        public decimal USCost
        {
            get { return _usCost; }
        }

        public decimal CanadianCost
        {
            get { return _canCost; }
        }

        public decimal EuCost
        {
            get { return _euCost; }
            set { _euCost = value; }
        }
        public decimal HapsPerGallon
        {
            get { return _hapsPerGallon; }
        }

        public decimal HapsPerGallonEmitted
        {
            get { return _hapsPerGallonEmitted; }
        }

        public decimal HapsSolidsPerGallon
        {
            get { return _hapsSolidsPerGallon; }
        }

        public decimal HapsSolidsPerGallonEmitted
        {
            get { return _hapsSolidsPerGallonEmitted; }
        }

        public decimal VocPoundsPerGallon
        {
            get { return _vocPoundsPerGallon; }
        }

        public decimal VocPoundsPerGallonSprayed
        {
            get { return _vocPoundsPerGallonSprayed; }
        }

        public decimal VocLessExemptPoundsPerGallon
        {
            get { return _vocLessExemptPoundsPerGallon; }
        }

        public decimal VocLessExemptPoundsPerGallonSprayed
        {
            get { return _vocLessExemptPoundsPerGallonSprayed; }
        }

        public int MixJobId
        {
            get { return _mixJobId; }
        }

        public string MixAccountID
        {
            get { return _mixAccountId; }
        }

        public string RepairCustomerName
        {
            get { return _repairCustomerName; }
        }

        /// <summary>
        /// Parses both strings with Convert.ToDecimal under the current culture, so a non-numeric
        /// value throws FormatException. For example, MixedGallons "2.5" and PercentSprayed "40"
        /// give 2.5 × 0.4 = 1.0.
        /// </summary>
        public decimal SprayedGallons
        {
          get  { return Convert.ToDecimal(MixedGallons) * (Convert.ToDecimal(_percentSprayed) / 100);  }
        }
        
        /// <summary>
        /// Returns the new value as a percentage of the original, rounded to two places away from
        /// zero. For example, 1.5 over 4 gives 37.5. An original of 0 returns 0 instead of throwing
        /// DivideByZeroException.
        /// </summary>
        public static decimal CalculatePercentSprayed(decimal sprayedGallonsNewValue, decimal sprayedGallonsOriginalValue)
        {
            if (sprayedGallonsOriginalValue != 0)
            {
                return Math.Round((sprayedGallonsNewValue / sprayedGallonsOriginalValue) * 100, 2,MidpointRounding.AwayFromZero);
            }
            
                return 0;
        }

        /// <summary>
        /// The inverse of CalculatePercentSprayed, with no rounding. For example, 4 at 37.5 percent
        /// gives 1.5.
        /// </summary>
        public static decimal CalculateSprayedGallons(decimal sprayedGallonsOriginalValue,decimal percentSprayed)
        {
            return sprayedGallonsOriginalValue * (percentSprayed / 100);
        }

        /// <summary>
        /// Neither constructor sets it.
        /// </summary>
        public decimal MixedGrams { get; set; }
    }
}
