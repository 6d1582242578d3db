namespace MITEVEX.LANNERO.ManagementSystem.JobService
{
    using System;
    using System.Data.Services.Common;
    
    [DataServiceKeyAttribute("Id")]
    public class Line
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new Line object.
        /// </summary>
        /// <param name="ID">Initial value of the Id property.</param>
        /// <param name="jobId">Initial value of the JobId property.</param>
        /// <param name="shopId">Initial value of the ShopId property.</param>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public static Line CreateLine(int ID, int jobId, string shopId)
        {
            return new Line
            {
                Id = ID,
                JobId = jobId,
                ShopId = shopId
            };
        }
        #endregion
        #region Primitive Properties
        
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                this._Id = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private int _Id;
        
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public int JobId
        {
            get
            {
                return this._JobId;
            }
            set
            {
                this._JobId = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private int _JobId;
        
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string ShopId
        {
            get
            {
                return this._ShopId;
            }
            set
            {
                this._ShopId = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _ShopId;
        
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public Nullable<double> EstimateAmount
        {
            get
            {
                return this._EstimateAmount;
            }
            set
            {
                this._EstimateAmount = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private Nullable<double> _EstimateAmount;
        
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public Nullable<double> AppearanceAllowanceAmount
        {
            get
            {
                return this._AppearanceAllowanceAmount;
            }
            set
            {
                this._AppearanceAllowanceAmount = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private Nullable<double> _AppearanceAllowanceAmount;
        
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public Nullable<double> BettermentAmount
        {
            get
            {
                return this._BettermentAmount;
            }
            set
            {
                this._BettermentAmount = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private Nullable<double> _BettermentAmount;
        
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string Description
        {
            get
            {
                return this._Description;
            }
            set
            {
                this._Description = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _Description;
        
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public Nullable<double> DiscountMarkupAmount
        {
            get
            {
                return this._DiscountMarkupAmount;
            }
            set
            {
                this._DiscountMarkupAmount = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private Nullable<double> _DiscountMarkupAmount;
        
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public Nullable<double> DiscountMarkupPercentage
        {
            get
            {
                return this._DiscountMarkupPercentage;
            }
            set
            {
                this._DiscountMarkupPercentage = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private Nullable<double> _DiscountMarkupPercentage;
        
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public Nullable<double> Hours
        {
            get
            {
                return this._Hours;
            }
            set
            {
                this._Hours = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private Nullable<double> _Hours;
        
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public Nullable<double> LaborAmount
        {
            get
            {
                return this._LaborAmount;
            }
            set
            {
                this._LaborAmount = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private Nullable<double> _LaborAmount;
        
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string LaborType
        {
            get
            {
                return this._LaborType;
            }
            set
            {
                this._LaborType = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _LaborType;
        
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public Nullable<double> LineNumber
        {
            get
            {
                return this._LineNumber;
            }
            set
            {
                this._LineNumber = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private Nullable<double> _LineNumber;
        
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public Nullable<double> LineReference
        {
            get
            {
                return this._LineReference;
            }
            set
            {
                this._LineReference = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private Nullable<double> _LineReference;
        
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string Operation
        {
            get
            {
                return this._Operation;
            }
            set
            {
                this._Operation = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _Operation;
        
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string PaidBy
        {
            get
            {
                return this._PaidBy;
            }
            set
            {
                this._PaidBy = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _PaidBy;
        
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public Nullable<double> PaintAmount
        {
            get
            {
                return this._PaintAmount;
            }
            set
            {
                this._PaintAmount = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private Nullable<double> _PaintAmount;
        
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public Nullable<double> PaintHours
        {
            get
            {
                return this._PaintHours;
            }
            set
            {
                this._PaintHours = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private Nullable<double> _PaintHours;
        
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string PaintOperation
        {
            get
            {
                return this._PaintOperation;
            }
            set
            {
                this._PaintOperation = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _PaintOperation;
        
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string PaintType
        {
            get
            {
                return this._PaintType;
            }
            set
            {
                this._PaintType = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _PaintType;
        
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string SupplementNumber
        {
            get
            {
                return this._SupplementNumber;
            }
            set
            {
                this._SupplementNumber = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _SupplementNumber;
        
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string PartType
        {
            get
            {
                return this._PartType;
            }
            set
            {
                this._PartType = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _PartType;
        
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public Nullable<bool> InternalLine
        {
            get
            {
                return this._InternalLine;
            }
            set
            {
                this._InternalLine = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private Nullable<bool> _InternalLine;
        #endregion

        #region Navigation Properties
        
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public Job Job
        {
            get
            {
                return this._Job;
            }
            set
            {
                this._Job = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private Job _Job;
        #endregion
    }
}
