namespace PaintModel {
    using System;
    using System.Data.Services.Common;
    using System.CodeDom.Compiler;
    
    /// <summary>
    /// No documentation is available.
    /// </summary>
    [DataServiceKeyAttribute(new string[] {
            "JobId",
            "ShopId"})]
    public class Vehicle {
        
        /// <summary>
        /// Create a new Vehicle object.
        /// </summary>
        /// <param name="ID">Initial value of Id.</param>
        /// <param name="jobId">Initial value of JobId.</param>
        /// <param name="shopId">Initial value of ShopId.</param>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public static Vehicle CreateVehicle(int ID, int jobId, string shopId) {
            Vehicle vehicle = new Vehicle();
            vehicle.Id = ID;
            vehicle.JobId = jobId;
            vehicle.ShopId = shopId;
            return vehicle;
        }
        
        /// <summary>
        /// No documentation is available.
        /// </summary>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public int Id {
            get {
                return _Id;
            }
            set {
                _Id = value;
            }
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private int _Id;
        
        /// <summary>
        /// No documentation is available.
        /// </summary>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public int JobId {
            get {
                return _JobId;
            }
            set {
                _JobId = value;
            }
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private int _JobId;
        
        /// <summary>
        /// No documentation is available.
        /// </summary>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string ShopId {
            get {
                return _ShopId;
            }
            set {
                _ShopId = value;
            }
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _ShopId;
        
        /// <summary>
        /// No documentation is available.
        /// </summary>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string BodyStyle {
            get {
                return _BodyStyle;
            }
            set {
                _BodyStyle = value;
            }
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _BodyStyle;
        
        /// <summary>
        /// No documentation is available.
        /// </summary>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string CegServiceId {
            get {
                return _CegServiceId;
            }
            set {
                _CegServiceId = value;
            }
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _CegServiceId;
        
        /// <summary>
        /// No documentation is available.
        /// </summary>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string ConditionCode {
            get {
                return _ConditionCode;
            }
            set {
                _ConditionCode = value;
            }
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _ConditionCode;
        
        /// <summary>
        /// No documentation is available.
        /// </summary>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string Engine {
            get {
                return _Engine;
            }
            set {
                _Engine = value;
            }
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _Engine;
        
        /// <summary>
        /// No documentation is available.
        /// </summary>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string MakeCode {
            get {
                return _MakeCode;
            }
            set {
                _MakeCode = value;
            }
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _MakeCode;
        
        /// <summary>
        /// No documentation is available.
        /// </summary>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string MakeDescription {
            get {
                return _MakeDescription;
            }
            set {
                _MakeDescription = value;
            }
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _MakeDescription;
        
        /// <summary>
        /// No documentation is available.
        /// </summary>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string Model {
            get {
                return _Model;
            }
            set {
                _Model = value;
            }
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _Model;
        
        /// <summary>
        /// No documentation is available.
        /// </summary>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string ModelYear {
            get {
                return _ModelYear;
            }
            set {
                _ModelYear = value;
            }
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _ModelYear;
        
        /// <summary>
        /// No documentation is available.
        /// </summary>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string OdometerIn {
            get {
                return _OdometerIn;
            }
            set {
                _OdometerIn = value;
            }
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _OdometerIn;
        
        /// <summary>
        /// No documentation is available.
        /// </summary>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string OdometerOut {
            get {
                return _OdometerOut;
            }
            set {
                _OdometerOut = value;
            }
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _OdometerOut;
        
        /// <summary>
        /// No documentation is available.
        /// </summary>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string Options {
            get {
                return _Options;
            }
            set {
                _Options = value;
            }
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _Options;
        
        /// <summary>
        /// No documentation is available.
        /// </summary>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string PlateNumber {
            get {
                return _PlateNumber;
            }
            set {
                _PlateNumber = value;
            }
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _PlateNumber;
        
        /// <summary>
        /// No documentation is available.
        /// </summary>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string PlateState {
            get {
                return _PlateState;
            }
            set {
                _PlateState = value;
            }
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _PlateState;
        
        /// <summary>
        /// No documentation is available.
        /// </summary>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string ProductionDate {
            get {
                return _ProductionDate;
            }
            set {
                _ProductionDate = value;
            }
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _ProductionDate;
        
        /// <summary>
        /// No documentation is available.
        /// </summary>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string Type {
            get {
                return _Type;
            }
            set {
                _Type = value;
            }
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _Type;
        
        /// <summary>
        /// No documentation is available.
        /// </summary>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string VIN {
            get {
                return _VIN;
            }
            set {
                _VIN = value;
            }
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _VIN;
        
        /// <summary>
        /// No documentation is available.
        /// </summary>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public PaintJob PaintJob {
            get {
                return _PaintJob;
            }
            set {
                _PaintJob = value;
            }
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private PaintJob _PaintJob;
        
        /// <summary>
        /// No documentation is available.
        /// </summary>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public VehicleOwner VehicleOwner {
            get {
                return _VehicleOwner;
            }
            set {
                _VehicleOwner = value;
            }
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private VehicleOwner _VehicleOwner;
        
        /// <summary>
        /// No documentation is available.
        /// </summary>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public VehicleColor VehicleColor {
            get {
                return _VehicleColor;
            }
            set {
                _VehicleColor = value;
            }
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private VehicleColor _VehicleColor;
    }
}
