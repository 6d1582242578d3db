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
    public class Claim {
        
        /// <summary>
        /// Create a new Claim object.
        /// </summary>
        /// <param name="ID">Initial value of Id.</param>
        /// <param name="jobId">Initial value of JobId.</param>
        /// <param name="shopId">Initial value of ShopId.</param>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public static Claim CreateClaim(int ID, int jobId, string shopId) {
            Claim claim = new Claim();
            claim.Id = ID;
            claim.JobId = jobId;
            claim.ShopId = shopId;
            return claim;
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
        public string AssignmentNumber {
            get {
                return _AssignmentNumber;
            }
            set {
                _AssignmentNumber = value;
            }
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _AssignmentNumber;
        /// <summary>
        /// No documentation is available.
        /// </summary>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public Nullable<System.DateTime> AssignedOn {
            get {
                return _AssignedOn;
            }
            set {
                _AssignedOn = value;
            }
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private Nullable<System.DateTime> _AssignedOn;
        /// <summary>
        /// No documentation is available.
        /// </summary>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string ContactFirstName {
            get {
                return _ContactFirstName;
            }
            set {
                _ContactFirstName = value;
            }
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _ContactFirstName;
        /// <summary>
        /// No documentation is available.
        /// </summary>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string ContactLastName {
            get {
                return _ContactLastName;
            }
            set {
                _ContactLastName = value;
            }
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _ContactLastName;
        /// <summary>
        /// No documentation is available.
        /// </summary>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string ContactPhone {
            get {
                return _ContactPhone;
            }
            set {
                _ContactPhone = value;
            }
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _ContactPhone;
        /// <summary>
        /// No documentation is available.
        /// </summary>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public Nullable<System.DateTime> DateOfLoss {
            get {
                return _DateOfLoss;
            }
            set {
                _DateOfLoss = value;
            }
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private Nullable<System.DateTime> _DateOfLoss;
        /// <summary>
        /// No documentation is available.
        /// </summary>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string InsuranceCompany {
            get {
                return _InsuranceCompany;
            }
            set {
                _InsuranceCompany = value;
            }
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _InsuranceCompany;
        /// <summary>
        /// No documentation is available.
        /// </summary>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string Number {
            get {
                return _Number;
            }
            set {
                _Number = value;
            }
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _Number;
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
        public PaintEstimator PaintEstimator {
            get {
                return _PaintEstimator;
            }
            set {
                _PaintEstimator = value;
            }
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private PaintEstimator _PaintEstimator;
    }
}
