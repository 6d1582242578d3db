/*
 * Holds one custom formula search result together with its list of custom usages. The three
 * constructors chain: the longest sets OwnerId and WhoCreatedId, the middle one sets Owner, and
 * the shortest assigns everything else. Any value a chosen constructor does not cover keeps its
 * default. BranchNumber and AccountNumber are filled only through their setters.
 * AlternateNumberForSorting turns the alternate number into an int so results can be ordered
 * numerically.
 */
namespace MITEVEX.LANNERO.Domain.Search
{
    using System;
    using System.Collections.Generic;
    using MITEVEX.LANNERO.Common.Constants;
    using MITEVEX.LANNERO.Domain.Formula.Usage;

    public class CustomFormulaSearch
    {
        public CustomFormulaSearch()
        {}
        /// <summary>
        /// Owner, OwnerId and WhoCreatedId keep their defaults when this constructor is called
        /// directly.
        /// </summary>
        public CustomFormulaSearch(string formulaNumber, string alternateNumber, string alternateDescription, string formulaColorName, 
            string applicationLayerName, string ufn, string brandID, string qualityID, string salesNumber, List<CustomFormulaUsage> customFormulaUsageList)
        {
            FormulaNumber = formulaNumber;
            AlternateNumber = alternateNumber;
            AlternateDescription = alternateDescription;
            FormulaColorName = formulaColorName;
            ApplicationLayerName = applicationLayerName;                           
            Ufn = ufn;   
            BrandID = brandID;
            QualityID = qualityID;        
            SalesNumber = salesNumber;
            CustomFormulaUsageList = customFormulaUsageList;
        }

         public CustomFormulaSearch(string formulaNumber, string alternateNumber, string alternateDescription, string formulaColorName,
            string applicationLayerName, string ufn, string brandID, string qualityID, string owner, string salesNumber, List<CustomFormulaUsage> customFormulaUsageList)
             : this(formulaNumber, alternateNumber, alternateDescription, formulaColorName, applicationLayerName, ufn, brandID, qualityID, salesNumber, customFormulaUsageList)
         {
             Owner = owner;
         }

         public CustomFormulaSearch(string formulaNumber, string alternateNumber, string alternateDescription, string formulaColorName,
           string applicationLayerName, string ufn, string brandID, string qualityID, string owner, Guid ownerId, Guid whoCreatedId, string salesNumber, List<CustomFormulaUsage> customFormulaUsageList)
             : this(formulaNumber, alternateNumber, alternateDescription, formulaColorName, applicationLayerName, ufn, brandID, qualityID, owner, salesNumber, customFormulaUsageList)
         {
             OwnerId = ownerId;
             WhoCreatedId = whoCreatedId;
         }

        /// <summary>
        /// return a Alternate Number int for sorting only.
        /// </summary>
        public int AlternateNumberForSorting
        {
            // As ints, "9" sorts before "10", whereas as strings "10" sorts first. Convert.ToInt32
            // returns 0 for null and throws FormatException for non-numeric text.
            get { return Convert.ToInt32(AlternateNumber); }
        }

        public Guid OwnerId { get; set; }

        public Guid WhoCreatedId { get; set; }
      
        public string Owner { get; set; }
        
        public string FormulaNumber { get; set; }
        
        public string AlternateNumber { get; set; }

        public string AlternateDescription { get; set; }

        public string FormulaColorName { get; set; }

        public string ApplicationLayerName { get; set; }
              
        public string Ufn { get; set; }
        
        public string BrandID { get; set; }
        
        public string QualityID { get; set; }

        public string SalesNumber { get; set; }

        /// <summary>
        /// The list reference is stored as given. The conversion in CustomFormulaSearchUsingUsage
        /// reads its Count, so a null list throws there.
        /// </summary>
        public List<CustomFormulaUsage> CustomFormulaUsageList { get; set; }

        public string BranchNumber { get; set; }

        public string AccountNumber { get; set; }
    }
}
