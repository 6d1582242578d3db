namespace PaintModel {
    using System.Data.Services.Common;
    using System.CodeDom.Compiler;
    
    /// <summary>
    /// No documentation is available.
    /// </summary>
    [DataServiceKeyAttribute(new string[] {
            "JobId",
            "ShopId"})]
    public class VehicleOwner {
        
        /// <summary>
        /// Create a new VehicleOwner object.
        /// </summary>
        /// <param name="ID">Initial value of Id.</param>
        /// <param name="jobId">Initial value of JobId.</param>
        /// <param name="shopId">Initial value of ShopId.</param>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public static VehicleOwner CreateVehicleOwner(int ID, int jobId, string shopId) {
            VehicleOwner vehicleOwner = new VehicleOwner();
            vehicleOwner.Id = ID;
            vehicleOwner.JobId = jobId;
            vehicleOwner.ShopId = shopId;
            return vehicleOwner;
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
        public string Address1 {
            get {
                return _Address1;
            }
            set {
                _Address1 = value;
            }
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _Address1;
        
        /// <summary>
        /// No documentation is available.
        /// </summary>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string Address2 {
            get {
                return _Address2;
            }
            set {
                _Address2 = value;
            }
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _Address2;
        
        /// <summary>
        /// No documentation is available.
        /// </summary>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string City {
            get {
                return _City;
            }
            set {
                _City = value;
            }
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _City;
        
        /// <summary>
        /// No documentation is available.
        /// </summary>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string Company {
            get {
                return _Company;
            }
            set {
                _Company = value;
            }
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _Company;
        
        /// <summary>
        /// No documentation is available.
        /// </summary>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string Country {
            get {
                return _Country;
            }
            set {
                _Country = value;
            }
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _Country;
        
        /// <summary>
        /// No documentation is available.
        /// </summary>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string Email {
            get {
                return _Email;
            }
            set {
                _Email = value;
            }
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _Email;
        
        /// <summary>
        /// No documentation is available.
        /// </summary>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string NameFirst {
            get {
                return _NameFirst;
            }
            set {
                _NameFirst = value;
            }
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _NameFirst;
        
        /// <summary>
        /// No documentation is available.
        /// </summary>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string NameLast {
            get {
                return _NameLast;
            }
            set {
                _NameLast = value;
            }
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _NameLast;
        
        /// <summary>
        /// No documentation is available.
        /// </summary>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string PhoneCell {
            get {
                return _PhoneCell;
            }
            set {
                _PhoneCell = value;
            }
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _PhoneCell;
        
        /// <summary>
        /// No documentation is available.
        /// </summary>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string PhoneFax {
            get {
                return _PhoneFax;
            }
            set {
                _PhoneFax = value;
            }
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _PhoneFax;
        
        /// <summary>
        /// No documentation is available.
        /// </summary>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string PhoneWork {
            get {
                return _PhoneWork;
            }
            set {
                _PhoneWork = value;
            }
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _PhoneWork;
        
        /// <summary>
        /// No documentation is available.
        /// </summary>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string PhoneHome {
            get {
                return _PhoneHome;
            }
            set {
                _PhoneHome = value;
            }
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _PhoneHome;
        
        /// <summary>
        /// No documentation is available.
        /// </summary>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string PostalCode {
            get {
                return _PostalCode;
            }
            set {
                _PostalCode = value;
            }
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _PostalCode;
        /// <summary>
        /// No documentation is available.
        /// </summary>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string ProvinceState {
            get {
                return _ProvinceState;
            }
            set {
                _ProvinceState = value;
            }
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _ProvinceState;
        /// <summary>
        /// No documentation is available.
        /// </summary>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public Vehicle Vehicle {
            get {
                return _Vehicle;
            }
            set {
                _Vehicle = value;
            }
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private Vehicle _Vehicle;
    }
}
