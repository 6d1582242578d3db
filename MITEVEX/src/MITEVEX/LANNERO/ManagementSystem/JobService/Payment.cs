namespace MITEVEX.LANNERO.ManagementSystem.JobService
{
    using System;
    using System.Data.Services.Common;
    
    [DataServiceKeyAttribute("Id")]
    public class Payment
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new Payment object.
        /// </summary>
        /// <param name="ID">Initial value of the Id property.</param>
        /// <param name="jobId">Initial value of the JobId property.</param>
        /// <param name="shopId">Initial value of the ShopId property.</param>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public static Payment CreatePayment(int ID, int jobId, string shopId)
        {
            return new Payment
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
        public Nullable<float> Amount
        {
            get
            {
                return this._Amount;
            }
            set
            {
                this._Amount = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private Nullable<float> _Amount;
        
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public Nullable<float> Balance
        {
            get
            {
                return this._Balance;
            }
            set
            {
                this._Balance = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private Nullable<float> _Balance;
        
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string CheckOrPONumber
        {
            get
            {
                return this._CheckOrPONumber;
            }
            set
            {
                this._CheckOrPONumber = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _CheckOrPONumber;
        
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public Nullable<System.DateTime> CardExpiration
        {
            get
            {
                return this._CardExpiration;
            }
            set
            {
                this._CardExpiration = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private Nullable<System.DateTime> _CardExpiration;
        
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string CardNumber
        {
            get
            {
                return this._CardNumber;
            }
            set
            {
                this._CardNumber = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _CardNumber;
        
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string CardType
        {
            get
            {
                return this._CardType;
            }
            set
            {
                this._CardType = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _CardType;
        
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public Nullable<bool> Dumped
        {
            get
            {
                return this._Dumped;
            }
            set
            {
                this._Dumped = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private Nullable<bool> _Dumped;
        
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
        public Nullable<System.DateTime> PaidOn
        {
            get
            {
                return this._PaidOn;
            }
            set
            {
                this._PaidOn = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private Nullable<System.DateTime> _PaidOn;
        
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string ReceivedBy
        {
            get
            {
                return this._ReceivedBy;
            }
            set
            {
                this._ReceivedBy = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _ReceivedBy;
        
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public Nullable<bool> Transferred
        {
            get
            {
                return this._Transferred;
            }
            set
            {
                this._Transferred = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private Nullable<bool> _Transferred;
        
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string Type
        {
            get
            {
                return this._Type;
            }
            set
            {
                this._Type = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _Type;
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
