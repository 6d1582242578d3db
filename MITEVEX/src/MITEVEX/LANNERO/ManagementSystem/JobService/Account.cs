namespace MITEVEX.LANNERO.ManagementSystem.JobService
{
    using System;
    using System.Data.Services.Common;
    
    [DataServiceKeyAttribute(new string[] {
            "JobId",
            "ShopId"})]
    public class Account
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new Account object.
        /// </summary>
        /// <param name="ID">Initial value of the Id property.</param>
        /// <param name="jobId">Initial value of the JobId property.</param>
        /// <param name="shopId">Initial value of the ShopId property.</param>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public static Account CreateAccount(int ID, int jobId, string shopId)
        {
            return new Account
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
        public Nullable<bool> DirectionToPayInsurance
        {
            get
            {
                return this._DirectionToPayInsurance;
            }
            set
            {
                this._DirectionToPayInsurance = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private Nullable<bool> _DirectionToPayInsurance;
        
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public Nullable<bool> DirectionToPayShop
        {
            get
            {
                return this._DirectionToPayShop;
            }
            set
            {
                this._DirectionToPayShop = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private Nullable<bool> _DirectionToPayShop;
        
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string InsuranceWarranty
        {
            get
            {
                return this._InsuranceWarranty;
            }
            set
            {
                this._InsuranceWarranty = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _InsuranceWarranty;
        
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string ShopWarranty
        {
            get
            {
                return this._ShopWarranty;
            }
            set
            {
                this._ShopWarranty = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _ShopWarranty;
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
