/*
 * A serializable key of accent, exterior, model, division and vehicle-part codes with a UFN and an
 * orphaned-accent flag, plus a color name, an alternate number and a custom-formula flag.
 */
namespace MITEVEX.LANNERO.Domain.Keys
{
    [System.Serializable]
    public class UsageKey
    {
        public string AccentCode { get; set; }
        public string ExteriorCode { get; set; }
        public string Ufn { get; set; }
        public string ModelCode { get; set; }
        public string DivisionCode { get; set; }
        public bool OrphanedAccent { get; set; }
        public string VehiclePartId { get; set; }

        public string ColorName { get; set; }
        public string AlternateNumber { get; set; }
        public bool IsCustomFormula { get; set; }

        public UsageKey()
        {
        }

        /// <summary>
        /// Stores the rexNumber argument in Ufn; ColorName, AlternateNumber and IsCustomFormula
        /// keep their defaults of null, null and false and must be set separately.
        /// </summary>
        public UsageKey(string accentCode, string exteriorCode, string rexNumber, string modelCode, string divisionCode,
            bool orphanedAccent, string vehiclePartId)
        {
            AccentCode = accentCode;
            ExteriorCode = exteriorCode;
            Ufn = rexNumber;
            ModelCode = modelCode;
            DivisionCode = divisionCode;
            OrphanedAccent = orphanedAccent;
            VehiclePartId = vehiclePartId;
        }


    }
}
