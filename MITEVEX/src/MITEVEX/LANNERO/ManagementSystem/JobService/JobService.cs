namespace MITEVEX.LANNERO.ManagementSystem.JobService {
    
    
    /// <summary>
    /// There are no comments for CurrentLaborRate in the schema.
    /// </summary>
    [global::System.Data.Services.Common.DataServiceKeyAttribute("Id")]
    public class CurrentLaborRate {
        
        #region Factory Method
        
        /// <summary>
        /// Create a new CurrentLaborRate object.
        /// </summary>
        /// <param name="ID">Initial value of ID.</param>
        /// <param name="jobId">Initial value of JobId.</param>
        /// <param name="shopId">Initial value of ShopId.</param>
        /// <param name="taxed">Initial value of Taxed.</param>
        public static CurrentLaborRate CreateCurrentLaborRate(int ID, int jobId, string shopId, bool taxed) {
            // The factory fills only the key, the job and shop numbers and the non-nullable Taxed
            // flag. Type stays null, and Rate and Discount stay null rather than zero. No argument
            // is checked, so a null or empty shopId and a zero or duplicate ID pass through
            // unchanged.
            CurrentLaborRate currentLaborRate = new CurrentLaborRate();
            currentLaborRate.Id = ID;
            currentLaborRate.JobId = jobId;
            currentLaborRate.ShopId = shopId;
            currentLaborRate.Taxed = taxed;
            return currentLaborRate;
        }
        #endregion
        #region Primitive Properties
        
        /// <summary>
        /// There are no comments for Property ID in the schema.
        /// </summary>
        public int Id {
            get {
                return this._Id;
            }
            set {
                // Id is the key named in DataServiceKeyAttribute on this class, so renaming the
                // property without changing that attribute string breaks key lookup. Set it before
                // the entity is added or attached, because the context records identity when it
                // starts tracking.
                this._Id = value;
            }
        }
        private int _Id;
        
        /// <summary>
        /// There are no comments for Property JobId in the schema.
        /// </summary>
        public int JobId {
            get {
                return this._JobId;
            }
            set {
                this._JobId = value;
            }
        }
        private int _JobId;
        
        /// <summary>
        /// There are no comments for Property ShopId in the schema.
        /// </summary>
        public string ShopId {
            get {
                return this._ShopId;
            }
            set {
                // ShopId is a string while the other ids are int, so shop keys compare as text:
                // "7" and "07" are different shops.
                this._ShopId = value;
            }
        }
        private string _ShopId;
        
        /// <summary>
        /// There are no comments for Property Type in the schema.
        /// </summary>
        public string Type {
            get {
                return this._Type;
            }
            set {
                this._Type = value;
            }
        }
        private string _Type;
        
        /// <summary>
        /// There are no comments for Property Rate in the schema.
        /// </summary>
        public global::System.Nullable<double> Rate {
            get {
                return this._Rate;
            }
            set {
                // These properties raise no change notification, so after editing an entity the
                // context already tracks, call UpdateObject or the edit is not saved. Null here
                // means no rate was given and is kept apart from a rate of zero.
                this._Rate = value;
            }
        }
        private global::System.Nullable<double> _Rate;
        
        /// <summary>
        /// There are no comments for Property Taxed in the schema.
        /// </summary>
        public bool Taxed {
            get {
                return this._Taxed;
            }
            set {
                this._Taxed = value;
            }
        }
        private bool _Taxed;
        
        /// <summary>
        /// There are no comments for Property Discount in the schema.
        /// </summary>
        public global::System.Nullable<double> Discount {
            get {
                return this._Discount;
            }
            set {
                this._Discount = value;
            }
        }
        private global::System.Nullable<double> _Discount;
        #endregion
        #region Navigation Properties
        
        /// <summary>
        /// There are no comments for Job in the schema.
        /// </summary>
        public Job Job {
            // The Job reference is independent of JobId; setting one never changes the other, and
            // the context learns of the link only through SetLink.
            get {
                return this._Job;
            }
            set {
                this._Job = value;
            }
        }
        private Job _Job;
        #endregion
    }
    /// <summary>
    /// There are no comments for MITEVEX.LANNERO.ManagementSystem.JobService.Assignment in the schema.
    /// </summary>
    [global::System.Data.Services.Common.DataServiceKeyAttribute("Id")]
    public class Assignment {
        
        #region Factory Method
        
        /// <summary>
        /// Create a new Assignment object.
        /// </summary>
        /// <param name="ID">Initial value of ID.</param>
        /// <param name="jobId">Initial value of JobId.</param>
        /// <param name="shopId">Initial value of ShopId.</param>
        /// <param name="laborId">Initial value of LaborId.</param>
        public static Assignment CreateAssignment(int ID, int jobId, string shopId, int laborId) {
            // Sets the four required values only; AssignedOn, CategoryCode, Completed, Hours and
            // Technician stay null and Labor stays unset even though laborId is given.
            Assignment assignment = new Assignment();
            assignment.Id = ID;
            assignment.JobId = jobId;
            assignment.ShopId = shopId;
            assignment.LaborId = laborId;
            return assignment;
        }
        #endregion
        #region Primitive Properties
        
        /// <summary>
        /// There are no comments for Property ID in the schema.
        /// </summary>
        public int Id {
            get {
                return this._Id;
            }
            set {
                // Key property named by DataServiceKeyAttribute; it must be unique among
                // assignments and should be fixed before the context tracks the object.
                this._Id = value;
            }
        }
        private int _Id;
        
        /// <summary>
        /// There are no comments for Property JobId in the schema.
        /// </summary>
        public int JobId {
            get {
                return this._JobId;
            }
            set {
                this._JobId = value;
            }
        }
        private int _JobId;
        
        /// <summary>
        /// There are no comments for Property ShopId in the schema.
        /// </summary>
        public string ShopId {
            get {
                return this._ShopId;
            }
            set {
                this._ShopId = value;
            }
        }
        private string _ShopId;
        
        /// <summary>
        /// There are no comments for Property LaborId in the schema.
        /// </summary>
        public int LaborId {
            get {
                return this._LaborId;
            }
            set {
                this._LaborId = value;
            }
        }
        private int _LaborId;
        
        /// <summary>
        /// There are no comments for Property AssignedOn in the schema.
        /// </summary>
        public global::System.Nullable<global::System.DateTime> AssignedOn {
            get {
                return this._AssignedOn;
            }
            set {
                // Stored exactly as given with whatever DateTimeKind it carries; nothing here
                // converts between local and UTC time.
                this._AssignedOn = value;
            }
        }
        private global::System.Nullable<global::System.DateTime> _AssignedOn;
        
        /// <summary>
        /// There are no comments for Property CategoryCode in the schema.
        /// </summary>
        public string CategoryCode {
            get {
                return this._CategoryCode;
            }
            set {
                this._CategoryCode = value;
            }
        }
        private string _CategoryCode;
        
        /// <summary>
        /// There are no comments for Property Completed in the schema.
        /// </summary>
        public global::System.Nullable<bool> Completed {
            get {
                return this._Completed;
            }
            set {
                // Three states: null, false and true. Test with == true rather than reading Value,
                // which throws when the field is null.
                this._Completed = value;
            }
        }
        private global::System.Nullable<bool> _Completed;
        
        /// <summary>
        /// There are no comments for Property Hours in the schema.
        /// </summary>
        public global::System.Nullable<double> Hours {
            get {
                return this._Hours;
            }
            set {
                // Null means no hours were recorded and differs from zero; sums over assignments
                // need to decide how to treat null.
                this._Hours = value;
            }
        }
        private global::System.Nullable<double> _Hours;
        
        /// <summary>
        /// There are no comments for Property Technician in the schema.
        /// </summary>
        public string Technician {
            get {
                return this._Technician;
            }
            set {
                this._Technician = value;
            }
        }
        private string _Technician;
        #endregion
        #region Navigation Properties
        
        /// <summary>
        /// There are no comments for Labor.
        /// </summary>
        public Labor Labor {
            get {
                return this._Labor;
            }
            set {
                // Labor and LaborId are kept apart in the same way: assigning a Labor does not
                // copy its Id into LaborId, and changing LaborId does not replace or clear this
                // reference.
                this._Labor = value;
            }
        }
        private Labor _Labor;
        #endregion
    }
    /// <summary>
    /// There are no comments for CurrentServiceRate in the schema.
    /// </summary>
    [global::System.Data.Services.Common.DataServiceKeyAttribute("Id")]
    public class CurrentServiceRate {
        
        #region Factory Method
        
        /// <summary>
        /// Create a new CurrentServiceRate object.
        /// </summary>
        /// <param name="ID">Initial value of ID.</param>
        /// <param name="jobId">Initial value of JobId.</param>
        /// <param name="shopId">Initial value of ShopId.</param>
        /// <param name="taxed">Initial value of Taxed.</param>
        public static CurrentServiceRate CreateCurrentServiceRate(int ID, int jobId, string shopId, bool taxed) {
            // Sets only the required values; Type, Rate, Discount and Maximum stay null. Arguments
            // are copied in without any check.
            CurrentServiceRate currentServiceRate = new CurrentServiceRate();
            currentServiceRate.Id = ID;
            currentServiceRate.JobId = jobId;
            currentServiceRate.ShopId = shopId;
            currentServiceRate.Taxed = taxed;
            return currentServiceRate;
        }
        #endregion
        #region Primitive Properties
        
        /// <summary>
        /// There are no comments for Property ID in the schema.
        /// </summary>
        public int Id {
            get {
                return this._Id;
            }
            set {
                // Key named in the class attribute; renaming it means changing the attribute
                // string too.
                this._Id = value;
            }
        }
        private int _Id;
        
        /// <summary>
        /// There are no comments for Property JobId in the schema.
        /// </summary>
        public int JobId {
            get {
                return this._JobId;
            }
            set {
                this._JobId = value;
            }
        }
        private int _JobId;
        
        /// <summary>
        /// There are no comments for Property ShopId in the schema.
        /// </summary>
        public string ShopId {
            get {
                return this._ShopId;
            }
            set {
                this._ShopId = value;
            }
        }
        private string _ShopId;
        
        /// <summary>
        /// There are no comments for Property Type in the schema.
        /// </summary>
        public string Type {
            get {
                return this._Type;
            }
            set {
                this._Type = value;
            }
        }
        private string _Type;
        
        /// <summary>
        /// There are no comments for Property Rate in the schema.
        /// </summary>
        public global::System.Nullable<double> Rate {
            get {
                return this._Rate;
            }
            set {
                // Null and zero are different values here; arithmetic on a null rate yields null,
                // and reading Value while it is null throws InvalidOperationException.
                this._Rate = value;
            }
        }
        private global::System.Nullable<double> _Rate;
        
        /// <summary>
        /// There are no comments for Property Taxed in the schema.
        /// </summary>
        public bool Taxed {
            get {
                return this._Taxed;
            }
            set {
                this._Taxed = value;
            }
        }
        private bool _Taxed;
        
        /// <summary>
        /// There are no comments for Property Discount in the schema.
        /// </summary>
        public global::System.Nullable<double> Discount {
            get {
                return this._Discount;
            }
            set {
                this._Discount = value;
            }
        }
        private global::System.Nullable<double> _Discount;
        
        /// <summary>
        /// There are no comments for Property Maximum in the schema.
        /// </summary>
        public global::System.Nullable<double> Maximum {
            get {
                return this._Maximum;
            }
            set {
                // May be null; a comparison against a null Maximum is always false in C#, so a
                // check like Rate > Maximum never holds while it is unset.
                this._Maximum = value;
            }
        }
        private global::System.Nullable<double> _Maximum;
        #endregion
        #region Navigation Properties
        
        /// <summary>
        /// There are no comments for Job in the schema.
        /// </summary>
        public Job Job {
            // As with the other job references, assigning Job does not touch JobId, so both must
            // be set to the same job when either changes.
            get {
                return this._Job;
            }
            set {
                this._Job = value;
            }
        }
        private Job _Job;
        #endregion
    }
    /// <summary>
    /// There are no comments for Service in the schema.
    /// </summary>
    [global::System.Data.Services.Common.DataServiceKeyAttribute("Id")]
    public class Service {
        
        #region Factory Method
        
        /// <summary>
        /// Create a new Service object.
        /// </summary>
        /// <param name="ID">Initial value of ID.</param>
        /// <param name="jobId">Initial value of JobId.</param>
        /// <param name="shopId">Initial value of ShopId.</param>
        /// <param name="lineId">Initial value of LineId.</param>
        /// <param name="deleted">Initial value of Deleted.</param>
        public static Service CreateService(int ID, int jobId, string shopId, int lineId, bool deleted) {
            // Deleted must be given explicitly because it is not nullable; every other field
            // starts null. Nothing checks that lineId, jobId or shopId are valid.
            Service service = new Service();
            service.Id = ID;
            service.JobId = jobId;
            service.ShopId = shopId;
            service.LineId = lineId;
            service.Deleted = deleted;
            return service;
        }
        #endregion
        #region Primitive Properties
        
        /// <summary>
        /// There are no comments for Property ID in the schema.
        /// </summary>
        public int Id {
            get {
                return this._Id;
            }
            set {
                // Key of the Service entity as declared by DataServiceKeyAttribute; changing it on
                // a tracked object does not change the identity the context holds.
                this._Id = value;
            }
        }
        private int _Id;
        
        /// <summary>
        /// There are no comments for Property JobId in the schema.
        /// </summary>
        public int JobId {
            get {
                return this._JobId;
            }
            set {
                this._JobId = value;
            }
        }
        private int _JobId;
        
        /// <summary>
        /// There are no comments for Property ShopId in the schema.
        /// </summary>
        public string ShopId {
            get {
                return this._ShopId;
            }
            set {
                this._ShopId = value;
            }
        }
        private string _ShopId;
        
        /// <summary>
        /// There are no comments for Property LineId in the schema.
        /// </summary>
        public int LineId {
            get {
                return this._LineId;
            }
            set {
                this._LineId = value;
            }
        }
        private int _LineId;
        
        /// <summary>
        /// There are no comments for Property Cost in the schema.
        /// </summary>
        public global::System.Nullable<double> Cost {
            get {
                return this._Cost;
            }
            set {
                this._Cost = value;
            }
        }
        private global::System.Nullable<double> _Cost;
        
        /// <summary>
        /// There are no comments for Property Description in the schema.
        /// </summary>
        public string Description {
            get {
                return this._Description;
            }
            set {
                this._Description = value;
            }
        }
        private string _Description;
        
        /// <summary>
        /// There are no comments for Property EstimateAmount in the schema.
        /// </summary>
        public global::System.Nullable<double> EstimateAmount {
            get {
                return this._EstimateAmount;
            }
            set {
                this._EstimateAmount = value;
            }
        }
        private global::System.Nullable<double> _EstimateAmount;
        
        /// <summary>
        /// There are no comments for Property InvoiceNumber in the schema.
        /// </summary>
        public string InvoiceNumber {
            get {
                return this._InvoiceNumber;
            }
            set {
                this._InvoiceNumber = value;
            }
        }
        private string _InvoiceNumber;
        
        /// <summary>
        /// There are no comments for Property Status in the schema.
        /// </summary>
        public string Status {
            get {
                return this._Status;
            }
            set {
                this._Status = value;
            }
        }
        private string _Status;
        
        /// <summary>
        /// There are no comments for Property SupplementNumber in the schema.
        /// </summary>
        public global::System.Nullable<int> SupplementNumber {
            get {
                return this._SupplementNumber;
            }
            set {
                // Null is distinct from zero here, so a first supplement numbered 0 and no
                // supplement at all remain different values.
                this._SupplementNumber = value;
            }
        }
        private global::System.Nullable<int> _SupplementNumber;
        
        /// <summary>
        /// There are no comments for Property Type in the schema.
        /// </summary>
        public string Type {
            get {
                return this._Type;
            }
            set {
                this._Type = value;
            }
        }
        private string _Type;
        
        /// <summary>
        /// There are no comments for Property Vendor in the schema.
        /// </summary>
        public string Vendor {
            get {
                return this._Vendor;
            }
            set {
                this._Vendor = value;
            }
        }
        private string _Vendor;
        
        /// <summary>
        /// There are no comments for Property VendorDiscount in the schema.
        /// </summary>
        public global::System.Nullable<float> VendorDiscount {
            get {
                return this._VendorDiscount;
            }
            set {
                // Held as float while the other money fields are double, so assigning a double
                // needs an explicit cast and keeps only about seven significant digits. For
                // example, 0.1 stored here reads back as 0.100000001490116 once widened to double.
                this._VendorDiscount = value;
            }
        }
        private global::System.Nullable<float> _VendorDiscount;
        
        /// <summary>
        /// There are no comments for Property VendorPaid in the schema.
        /// </summary>
        public global::System.Nullable<bool> VendorPaid {
            get {
                return this._VendorPaid;
            }
            set {
                // Null, false and true are all possible; code that treats null as unpaid must say
                // so itself, since nothing here supplies a default.
                this._VendorPaid = value;
            }
        }
        private global::System.Nullable<bool> _VendorPaid;
        
        /// <summary>
        /// There are no comments for Property VendorPrice in the schema.
        /// </summary>
        public global::System.Nullable<double> VendorPrice {
            get {
                return this._VendorPrice;
            }
            set {
                this._VendorPrice = value;
            }
        }
        private global::System.Nullable<double> _VendorPrice;
        
        /// <summary>
        /// There are no comments for Property Deleted in the schema.
        /// </summary>
        public bool Deleted {
            get {
                return this._Deleted;
            }
            set {
                // A plain flag. Setting it to true does not remove the object from the client
                // context or from the service; only DeleteObject on the context does that.
                this._Deleted = value;
            }
        }
        private bool _Deleted;
        #endregion
        #region Navigation Properties
        
        /// <summary>
        /// There are no comments for Job in the schema.
        /// </summary>
        public Job Job {
            // Assigning Job leaves JobId as it was; a Service whose Job and JobId disagree is not
            // corrected anywhere in this class.
            get {
                return this._Job;
            }
            set {
                this._Job = value;
            }
        }
        private Job _Job;
        #endregion
    }
    /// <summary>
    /// There are no comments for Sublet in the schema.
    /// </summary>
    [global::System.Data.Services.Common.DataServiceKeyAttribute("Id")]
    public class Sublet {
        
        #region Factory Method
        
        /// <summary>
        /// Create a new Sublet object.
        /// </summary>
        /// <param name="ID">Initial value of ID.</param>
        /// <param name="jobId">Initial value of JobId.</param>
        /// <param name="shopId">Initial value of ShopId.</param>
        /// <param name="lineId">Initial value of LineId.</param>
        /// <param name="deleted">Initial value of Deleted.</param>
        public static Sublet CreateSublet(int ID, int jobId, string shopId, int lineId, bool deleted) {
            // Fills the key, owner numbers, line number and Deleted flag only; all dates, money
            // fields and the status start null. Arguments are stored as given, including a null
            // shopId.
            Sublet sublet = new Sublet();
            sublet.Id = ID;
            sublet.JobId = jobId;
            sublet.ShopId = shopId;
            sublet.LineId = lineId;
            sublet.Deleted = deleted;
            return sublet;
        }
        #endregion
        #region Primitive Properties
        
        /// <summary>
        /// There are no comments for Property ID in the schema.
        /// </summary>
        public int Id {
            get {
                return this._Id;
            }
            set {
                // Key of the Sublet entity; it has to stay in step with the name given in
                // DataServiceKeyAttribute.
                this._Id = value;
            }
        }
        private int _Id;
        
        /// <summary>
        /// There are no comments for Property JobId in the schema.
        /// </summary>
        public int JobId {
            get {
                return this._JobId;
            }
            set {
                this._JobId = value;
            }
        }
        private int _JobId;
        
        /// <summary>
        /// There are no comments for Property ShopId in the schema.
        /// </summary>
        public string ShopId {
            get {
                return this._ShopId;
            }
            set {
                this._ShopId = value;
            }
        }
        private string _ShopId;
        
        /// <summary>
        /// There are no comments for Property LineId in the schema.
        /// </summary>
        public int LineId {
            get {
                return this._LineId;
            }
            set {
                this._LineId = value;
            }
        }
        private int _LineId;
        
        /// <summary>
        /// There are no comments for Property CalledInOn in the schema.
        /// </summary>
        public global::System.Nullable<global::System.DateTime> CalledInOn {
            get {
                return this._CalledInOn;
            }
            set {
                // Like the other Sublet dates, this is stored as given. No order between
                // CalledInOn, ScheduledOn, CompletedOn and PostedOn is enforced.
                this._CalledInOn = value;
            }
        }
        private global::System.Nullable<global::System.DateTime> _CalledInOn;
        
        /// <summary>
        /// There are no comments for Property CompletedOn in the schema.
        /// </summary>
        public global::System.Nullable<global::System.DateTime> CompletedOn {
            get {
                return this._CompletedOn;
            }
            set {
                this._CompletedOn = value;
            }
        }
        private global::System.Nullable<global::System.DateTime> _CompletedOn;
        
        /// <summary>
        /// There are no comments for Property Cost in the schema.
        /// </summary>
        public global::System.Nullable<double> Cost {
            get {
                return this._Cost;
            }
            set {
                this._Cost = value;
            }
        }
        private global::System.Nullable<double> _Cost;
        
        /// <summary>
        /// There are no comments for Property InvoiceNumber in the schema.
        /// </summary>
        public string InvoiceNumber {
            get {
                return this._InvoiceNumber;
            }
            set {
                this._InvoiceNumber = value;
            }
        }
        private string _InvoiceNumber;
        
        /// <summary>
        /// There are no comments for Property Description in the schema.
        /// </summary>
        public string Description {
            get {
                return this._Description;
            }
            set {
                this._Description = value;
            }
        }
        private string _Description;
        
        /// <summary>
        /// There are no comments for Property EstimateAmount in the schema.
        /// </summary>
        public global::System.Nullable<double> EstimateAmount {
            get {
                return this._EstimateAmount;
            }
            set {
                this._EstimateAmount = value;
            }
        }
        private global::System.Nullable<double> _EstimateAmount;
        
        /// <summary>
        /// There are no comments for Property Hours in the schema.
        /// </summary>
        public global::System.Nullable<double> Hours {
            get {
                return this._Hours;
            }
            set {
                this._Hours = value;
            }
        }
        private global::System.Nullable<double> _Hours;
        
        /// <summary>
        /// There are no comments for Property PONumber in the schema.
        /// </summary>
        public string PONumber {
            get {
                return this._PONumber;
            }
            set {
                this._PONumber = value;
            }
        }
        private string _PONumber;
        
        /// <summary>
        /// There are no comments for Property PostedOn in the schema.
        /// </summary>
        public global::System.Nullable<global::System.DateTime> PostedOn {
            get {
                return this._PostedOn;
            }
            set {
                this._PostedOn = value;
            }
        }
        private global::System.Nullable<global::System.DateTime> _PostedOn;
        
        /// <summary>
        /// There are no comments for Property ScheduledOn in the schema.
        /// </summary>
        public global::System.Nullable<global::System.DateTime> ScheduledOn {
            get {
                return this._ScheduledOn;
            }
            set {
                this._ScheduledOn = value;
            }
        }
        private global::System.Nullable<global::System.DateTime> _ScheduledOn;
        
        /// <summary>
        /// There are no comments for Property Status in the schema.
        /// </summary>
        public string Status {
            get {
                return this._Status;
            }
            set {
                this._Status = value;
            }
        }
        private string _Status;
        
        /// <summary>
        /// There are no comments for Property SupplementNumber in the schema.
        /// </summary>
        public global::System.Nullable<int> SupplementNumber {
            get {
                return this._SupplementNumber;
            }
            set {
                this._SupplementNumber = value;
            }
        }
        private global::System.Nullable<int> _SupplementNumber;
        
        /// <summary>
        /// There are no comments for Property Type in the schema.
        /// </summary>
        public string Type {
            get {
                return this._Type;
            }
            set {
                this._Type = value;
            }
        }
        private string _Type;
        
        /// <summary>
        /// There are no comments for Property Vendor in the schema.
        /// </summary>
        public string Vendor {
            get {
                return this._Vendor;
            }
            set {
                this._Vendor = value;
            }
        }
        private string _Vendor;
        
        /// <summary>
        /// There are no comments for Property VendorDiscount in the schema.
        /// </summary>
        public global::System.Nullable<float> VendorDiscount {
            get {
                return this._VendorDiscount;
            }
            set {
                // Float, not double, like the same field on Service; mixed arithmetic with
                // VendorPrice widens this value and carries its rounding, so 0.1 becomes
                // 0.100000001490116.
                this._VendorDiscount = value;
            }
        }
        private global::System.Nullable<float> _VendorDiscount;
        
        /// <summary>
        /// There are no comments for Property VendorPaid in the schema.
        /// </summary>
        public global::System.Nullable<bool> VendorPaid {
            get {
                return this._VendorPaid;
            }
            set {
                this._VendorPaid = value;
            }
        }
        private global::System.Nullable<bool> _VendorPaid;
        
        /// <summary>
        /// There are no comments for Property VendorPrice in the schema.
        /// </summary>
        public global::System.Nullable<double> VendorPrice {
            get {
                return this._VendorPrice;
            }
            set {
                this._VendorPrice = value;
            }
        }
        private global::System.Nullable<double> _VendorPrice;
        
        /// <summary>
        /// There are no comments for Property Deleted in the schema.
        /// </summary>
        public bool Deleted {
            get {
                return this._Deleted;
            }
            set {
                // Setting Deleted is only a property edit and is sent only after UpdateObject. The
                // Sublet stays tracked and can still be read and saved.
                this._Deleted = value;
            }
        }
        private bool _Deleted;
        #endregion
        #region Navigation Properties
        
        /// <summary>
        /// There are no comments for Job in the schema.
        /// </summary>
        public Job Job {
            // Job and JobId are stored separately; a Sublet moved to another job needs both
            // updated, plus SetLink if the link is tracked.
            get {
                return this._Job;
            }
            set {
                this._Job = value;
            }
        }
        private Job _Job;
        #endregion
    }
    /// <summary>
    /// There are no comments for Labor in the schema.
    /// </summary>
    [global::System.Data.Services.Common.DataServiceKeyAttribute("Id")]
    public class Labor {
        
        #region Factory Method
        
        /// <summary>
        /// Create a new Labor object.
        /// </summary>
        /// <param name="ID">Initial value of ID.</param>
        /// <param name="jobId">Initial value of JobId.</param>
        /// <param name="shopId">Initial value of ShopId.</param>
        /// <param name="lineId">Initial value of LineId.</param>
        public static Labor CreateLabor(int ID, int jobId, string shopId, int lineId) {
            // Only the four required values are set; Job starts null and Assignments starts as an
            // empty collection.
            Labor labor = new Labor();
            labor.Id = ID;
            labor.JobId = jobId;
            labor.ShopId = shopId;
            labor.LineId = lineId;
            return labor;
        }
        #endregion
        #region Primitive Properties
        
        /// <summary>
        /// There are no comments for Property ID in the schema.
        /// </summary>
        public int Id {
            get {
                return this._Id;
            }
            set {
                // Key of the Labor entity; Assignment.LaborId refers to this value, so changing it
                // leaves those numbers pointing at the old key.
                this._Id = value;
            }
        }
        private int _Id;
        
        /// <summary>
        /// There are no comments for Property JobId in the schema.
        /// </summary>
        public int JobId {
            get {
                return this._JobId;
            }
            set {
                this._JobId = value;
            }
        }
        private int _JobId;
        
        /// <summary>
        /// There are no comments for Property ShopId in the schema.
        /// </summary>
        public string ShopId {
            get {
                return this._ShopId;
            }
            set {
                this._ShopId = value;
            }
        }
        private string _ShopId;
        
        /// <summary>
        /// There are no comments for Property LineId in the schema.
        /// </summary>
        public int LineId {
            get {
                return this._LineId;
            }
            set {
                // LineId is a required int, so an unset line reads as zero rather than null.
                this._LineId = value;
            }
        }
        private int _LineId;
        #endregion
        #region Navigation Properties
        
        /// <summary>
        /// There are no comments for Property Assignments in the schema.
        /// </summary>
        public global::System.Collections.ObjectModel.Collection<Assignment> Assignments {
            get {
                return this._Assignments;
            }
            set {
                // A null value is ignored here and the current collection stays in place, so
                // Assignments is never null and callers can enumerate or add to it without a
                // check. To empty the list, clear it instead of assigning null, since a null
                // assignment changes nothing.
                if ((value != null)) {
                    // Setting a new collection replaces the list but not any link the context
                    // already tracks for the old one.
                    this._Assignments = value;
                }
            }
        }
        /// <summary>
        /// Starts as an empty collection, so a Labor made by CreateLabor or by a plain constructor
        /// can take assignments at once. Adding an Assignment here only changes this local list.
        /// The data service context records the relationship only through its own link calls, such
        /// as AddLink.
        /// </summary>
        private global::System.Collections.ObjectModel.Collection<Assignment> _Assignments = new global::System.Collections.ObjectModel.Collection<Assignment>();
        
        /// <summary>
        /// There are no comments for Job in the schema.
        /// </summary>
        public Job Job {
            get {
                return this._Job;
            }
            set {
                // Job and JobId are separate fields and neither updates the other, so setting Job
                // leaves JobId unchanged. Keep the two in agreement by hand, and use SetLink on
                // the context when the relationship must be sent to the service.
                this._Job = value;
            }
        }
        private Job _Job;
        #endregion
    }
}
