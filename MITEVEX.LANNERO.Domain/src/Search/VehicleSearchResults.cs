/*
 * Holds one vehicle color search hit: year range, manufacturer, model, color codes and names for
 * tu-tone and tri-tone parts, and its vehicle parts. All values are plain settable properties, and
 * only VehiclePartDescription is computed, from the part set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MITEVEX.LANNERO.Domain.Formula;
using MITEVEX.LANNERO.Domain.Formula.Usage;

namespace MITEVEX.LANNERO.Domain.Search
{
    [Serializable]
    public class VehicleSearchResults
    {
        public string TriToneThirdVehiclePart { get; set; }
        public string TuToneSecondVehiclePart { get; set; }
        public string TuToneFirstVehiclePart { get; set; }
        public string AccentColorCode { get; set; }

        public string BeginningYear { get; set; }
        public string ColorCode { get; set; }
        public string ColorName { get; set; }
        public string EndingYear { get; set; }
        public string IsTuTone { get; set; }
        public string MfgDescription { get; set; }
        public string MfgID { get; set; }
        public string ModelDescription { get; set; }
        public string ModelID { get; set; }
        public string OrphanedAccentCode { get; set; }
        public string SearchColorCode { get; set; }
        public string TriToneThirdCodeColorName { get; set; }
        public string TriToneThirdColorCode { get; set; }
        public string TuToneFirstCodeColorName { get; set; }
        public string TuToneFirstColorCode { get; set; }
        public string TuToneSecondCodeColorName { get; set; }
        public string TuToneSecondColorCode { get; set; }
        /// <summary>
        /// Parts that the set's equality treats as equal are stored once, so they appear only once
        /// in the description.
        /// </summary>
        public HashSet<VehiclePart> VehiclePartList { get; set; }

        /// <summary>
        /// Joins the part names with a comma and a space in the set's enumeration order. For
        /// example, Hood and Roof give "Hood, Roof", and an empty set gives an empty string. A null
        /// VehiclePartList throws ArgumentNullException from the query.
        /// </summary>
        public string VehiclePartDescription
        {
            get
            {
                var vehiclePartList = from r in VehiclePartList
                                      select r.Name;
                return string.Join(", ", vehiclePartList.ToArray());
            }
        }

        public bool IsExterior { get; set; }
        public bool IsCustomUsage { get; set; }
    }
}
