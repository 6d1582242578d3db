/*
 * Carries a mix's vehicle usage: manufacturer ID, manufacturer color code, color name, year range
 * and VIN code. It is marked for both data-contract and binary serialization, and every property
 * is a DataMember. The parameterless constructor leaves all values null for deserializers to fill.
 */
using System;
using System.Runtime.Serialization;

namespace MITEVEX.LANNERO.ScaleIntegration.ScaleManager
{
    [DataContract]
    [Serializable]
    public class ScaleMixUsage
    {
        public ScaleMixUsage()
        {
        }

        /// <summary>
        /// Assigns each argument unchanged. The years stay strings, and no range or format check is
        /// made.
        /// </summary>
        public ScaleMixUsage(string manufacturerID, string manufacturerColorCode, string colorName,
         string beginYear, string endYear, string vinCode)
        {
            ManufacturerID = manufacturerID;
            ManufacturerColorCode = manufacturerColorCode;
            ColorName = colorName;
            BeginYear = beginYear;
            EndYear = endYear;
            VinCode = vinCode;
        }

        [DataMember]
        public string ManufacturerID { get; set; }
        [DataMember]
        public string ManufacturerColorCode { get; set; }
        [DataMember]
        public string ColorName { get; set; }
        [DataMember]
        public string BeginYear { get; set; }
        [DataMember]
        public string EndYear { get; set; }
        [DataMember]
        public string VinCode { get; set; }
    }
}
