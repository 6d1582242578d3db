namespace PaintModel {
    using System;
    using System.Collections.ObjectModel;
    using System.Data.Services.Common;
    using System.CodeDom.Compiler;
    
    /// <summary>
    /// No documentation is available.
    /// </summary>
    [DataServiceKeyAttribute(new string[] {
            "Id",
            "ShopId"})]
    public class PaintJob {
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private Collection<PaintLine> _PaintLines = new Collection<PaintLine>();
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private Collection<DamageLine> _DamageLines = new Collection<DamageLine>();
        
        /// <summary>
        /// Create a new PaintJob object.
        /// </summary>
        /// <param name="ID">Initial value of Id.</param>
        /// <param name="shopId">Initial value of ShopId.</param>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public static PaintJob CreatePaintJob(int ID, string shopId) {
            PaintJob paintJob = new PaintJob();
            paintJob.Id = ID;
            paintJob.ShopId = shopId;
            return paintJob;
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
        public string AppraisalNumber {
            get {
                return _AppraisalNumber;
            }
            set {
                _AppraisalNumber = value;
            }
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _AppraisalNumber;
        /// <summary>
        /// No documentation is available.
        /// </summary>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public Nullable<bool> Closed {
            get {
                return _Closed;
            }
            set {
                _Closed = value;
            }
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private Nullable<bool> _Closed;
        /// <summary>
        /// No documentation is available.
        /// </summary>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string License {
            get {
                return _License;
            }
            set {
                _License = value;
            }
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _License;
        
        /// <summary>
        /// No documentation is available.
        /// </summary>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string RONumber {
            get {
                return _RONumber;
            }
            set {
                _RONumber = value;
            }
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _RONumber;
        
        /// <summary>
        /// No documentation is available.
        /// </summary>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string Status {
            get {
                return _Status;
            }
            set {
                _Status = value;
            }
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _Status;
        
        /// <summary>
        /// No documentation is available.
        /// </summary>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public Nullable<int> SupplementNumber {
            get {
                return _SupplementNumber;
            }
            set {
                _SupplementNumber = value;
            }
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private Nullable<int> _SupplementNumber;
        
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
        public Nullable<System.DateTime> UpdatedOn {
            get {
                return _UpdatedOn;
            }
            set {
                _UpdatedOn = value;
            }
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private Nullable<System.DateTime> _UpdatedOn;
        /// <summary>
        /// No documentation is available.
        /// </summary>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public PaintShop PaintShop {
            get {
                return _PaintShop;
            }
            set {
                _PaintShop = value;
            }
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private PaintShop _PaintShop;
        
        /// <summary>
        /// No documentation is available.
        /// </summary>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public Claim Claim {
            get {
                return _Claim;
            }
            set {
                _Claim = value;
            }
        }
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private Claim _Claim;
        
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
        
        /// <summary>
        /// No documentation is available.
        /// </summary>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public Collection<PaintLine> PaintLines {
            get {
                return this._PaintLines;
            }
            set {
                if ((value != null)) {
                    this._PaintLines = value;
                }
            }
        }
        
        /// <summary>
        /// No documentation is available.
        /// </summary>
        [GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public Collection<DamageLine> DamageLines {
            get {
                return this._DamageLines;
            }
            set {
                if ((value != null)) {
                    this._DamageLines = value;
                }
            }
        }
    }
}
