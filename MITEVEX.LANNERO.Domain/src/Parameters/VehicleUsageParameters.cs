/*
 * Carries the vehicle-usage inputs as one value. Every field except ColorName is set once by the
 * constructor and is then only read.
 */
namespace MITEVEX.LANNERO.Domain.Parameters
{
    public class VehicleUsageParameters
    {
        /// <summary>
        /// Defaults every string to empty, the tone count to 0 and the accent flag to false, so the
        /// getters return no nulls. ColorName alone stays null until assigned.
        /// </summary>
        public VehicleUsageParameters() : this("", "", 0, "", false, "", "", "", "") { }

        /// <summary>
        /// Arguments are taken by position, so two swapped strings still compile and land in the
        /// wrong fields.
        /// </summary>
        public VehicleUsageParameters(string exteriorCode, string accentCode, int tuTone, string tuToneCode,
            bool orphanedAccent, string divisionCode, string modelCode,
            string vehiclePartId, string applicationDescription)
        {
            _exteriorCode = exteriorCode;
            _accentCode = accentCode;
            _tuTone = tuTone;
            _tuToneCode = tuToneCode;
            _orphanedAccent = orphanedAccent;
            _divisionCode = divisionCode;
            _modelCode = modelCode;
            _vehiclePartId = vehiclePartId;
            _applicationDescription = applicationDescription;
        }

        private readonly string _exteriorCode;
        private readonly string _accentCode;
        private readonly int _tuTone;
        private readonly string _tuToneCode;
        private readonly bool _orphanedAccent;
        private readonly string _divisionCode;
        private readonly string _modelCode;
        private readonly string _vehiclePartId;
        private readonly string _applicationDescription;

        public string ExteriorCode { get { return _exteriorCode; } }
        public string AccentCode { get { return _accentCode; } }
        public int TuTone { get { return _tuTone; } }
        public string TuToneCode { get { return _tuToneCode;} }
        public bool OrphanedAccent { get { return _orphanedAccent; } }
        public string DivisionCode { get { return _divisionCode; } }
        public string ModelCode { get { return _modelCode; } }
        public string VehiclePartId { get {return _vehiclePartId;} }
        public string ApplicationDescription { get { return _applicationDescription;} }
        /// <summary>
        /// Unlike the other members, this can be set after construction, so an instance can receive
        /// its color name later.
        /// </summary>
        public string ColorName { get; set; }
    }
}
