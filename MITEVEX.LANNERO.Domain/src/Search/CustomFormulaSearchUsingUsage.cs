/*
 * Flat search-result row that pairs one custom formula's details with a single usage. Rows are
 * built by expanding CustomFormulaSearch results, each of which carries a usage list. Values come
 * only from the full constructor and are read back through getter-only properties. AccountNumber
 * and BranchNumber are the exceptions and are set after construction. The conversion method reads
 * no instance state, so an instance made with the parameterless constructor is enough to call it.
 */
using System;
using System.Collections.Generic;
using MITEVEX.LANNERO.Domain.Formula.Usage;

namespace MITEVEX.LANNERO.Domain.Search
{
    public class CustomFormulaSearchUsingUsage
    {
        private readonly string _formulaNumber;
        private readonly string _alternateNumber;
        private readonly string _alternateDescription;
        private readonly string _formulaColorName;
        private readonly string _applicationLayerName;
        private readonly string _ufn;
        private readonly string _brandID;
        private readonly string _qualityID;
        private readonly string _salesNumber;
        private readonly string _ownerName;
        private readonly Guid _whoCreatedUserId;
        /// <summary>
        /// Each row holds exactly one usage; a formula with several usages becomes several rows.
        /// </summary>
        private readonly CustomFormulaUsage _customFormulaUsage;


        /// <summary>
        /// salesNumber comes before ownerName and whoCreatedUserId here, while CustomFormulaSearch
        /// takes owner before salesNumber.
        /// </summary>
        public CustomFormulaSearchUsingUsage(string formulaNumber, string alternateNumber, string alternateDescription, string formulaColorName,
            string applicationLayerName, string ufn, string brandId, string qualityId, string salesNumber, string ownerName, Guid whoCreatedUserId, CustomFormulaUsage customFormulaUsage)
        {
            _formulaNumber = formulaNumber;
            _alternateNumber = alternateNumber;
            _alternateDescription = alternateDescription;
            _formulaColorName = formulaColorName;
            _applicationLayerName = applicationLayerName;
            _ufn = ufn;
            _brandID = brandId;
            _qualityID = qualityId;
            _salesNumber = salesNumber;
            _ownerName = ownerName;
            _whoCreatedUserId = whoCreatedUserId;
            _customFormulaUsage = customFormulaUsage;
        }

        /// <summary>
        /// Leaves every field null or default, so all getter-only properties return defaults.
        /// </summary>
        public CustomFormulaSearchUsingUsage()
        {}

        public Guid WhoCreatedUserID
        {
            get { return _whoCreatedUserId; }
        }

        public string OwnerName
        {
            get { return _ownerName; }
        }

        public CustomFormulaUsage CustomFormulaUsage
        {
            get { return _customFormulaUsage; }
        }

        public string SalesNumber
        {
            get { return _salesNumber; }
        }

        public string QualityID
        {
            get { return _qualityID; }
        }

        public string BrandId
        {
            get { return _brandID; }
        }

        public string Ufn
        {
            get { return _ufn; }
        }

        public string ApplicationLayerName
        {
            get { return _applicationLayerName; }
        }

        public string FormulaColorName
        {
            get { return _formulaColorName; }
        }

        public string AlternateDescription
        {
            get { return _alternateDescription; }
        }

        public string AlternateNumber
        {
            get { return _alternateNumber; }
        }

         /// <summary>
        /// return a Alternate Number int for sorting only.
        /// </summary>
        public int AlternateNumberForSorting
        {
            // Same conversion as CustomFormulaSearch: null gives 0 and non-numeric text throws
            // FormatException.
            get { return Convert.ToInt32(AlternateNumber); }
        }

        public string FormulaNumber
        {
            get { return _formulaNumber; }
        }

        public string AccountNumber { get; set; }
        
        public string BranchNumber { get; set; }

        /// <summary>
        /// Expands each search result into one row per usage, in input order and then usage order.
        /// For example, inputs with 3 and 0 usages give 3 rows, and an empty input gives an empty
        /// list. A null input list or a null usage list throws NullReferenceException.
        /// </summary>
        public List<CustomFormulaSearchUsingUsage> ConvertCustomFormulaSearchToCustomFormulaSearchUsingUsage(List<CustomFormulaSearch> customFormulaList)
        {
            var customFormulaSearchUsingUsage = new List<CustomFormulaSearchUsingUsage>();
   
            foreach (var customFormulaForUsage in customFormulaList)
            {
                if(customFormulaForUsage.CustomFormulaUsageList.Count > 0)
                 {
                   foreach(var customFormulaUsage in customFormulaForUsage.CustomFormulaUsageList)
                   {
                       // Owner becomes ownerName and WhoCreatedId becomes whoCreatedUserId. All
                       // rows from the same formula share these values.
                       var customFormula = new CustomFormulaSearchUsingUsage(customFormulaForUsage.FormulaNumber, 
                           customFormulaForUsage.AlternateNumber, customFormulaForUsage.AlternateDescription, customFormulaForUsage.FormulaColorName, customFormulaForUsage.ApplicationLayerName,
                           customFormulaForUsage.Ufn, customFormulaForUsage.BrandID, customFormulaForUsage.QualityID, customFormulaForUsage.SalesNumber, customFormulaForUsage.Owner, customFormulaForUsage.WhoCreatedId, customFormulaUsage);
                       // Branch and account are not constructor parameters, so they are copied
                       // separately onto every row.
                       customFormula.BranchNumber = customFormulaForUsage.BranchNumber;
                       customFormula.AccountNumber = customFormulaForUsage.AccountNumber;
                       customFormulaSearchUsingUsage.Add(customFormula);
                    }
                 }
              }
            return customFormulaSearchUsingUsage;
            }
        }
}
