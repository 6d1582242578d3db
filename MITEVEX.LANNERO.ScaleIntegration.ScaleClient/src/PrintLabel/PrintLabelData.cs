/*
 * Carries the values of one mix label to PrintLabelManager.PrintLabel. That method prints each
 * text property as paragraph text exactly as it stands and turns each ingredient into one table
 * row. Nothing here formats or checks the values.
 */
using System;
using System.Collections.Generic;
using MITEVEX.LANNERO.Common.Constants;

namespace MITEVEX.LANNERO.Common
{
    /// <summary>
    /// Everything a mix label shows, already formatted by the caller.
    /// </summary>
    public class PrintLabelData
    {
        public FormulaType FormulaType { get; set; }
        public string FormulaNumber { get; set; }
        public string Product { get; set; }
        public string Year { get; set; }
        public string Manufacturer { get; set; }
        public string ColorName { get; set; }
        public string Code { get; set; }
        public string QualityDescription { get; set; }
        public string JobOrRONumber { get; set; }
        public string Size { get; set; }
        public decimal Voc { get; set; }
        public decimal VocLessExempt { get; set; }
        public string CustomerName { get; set; }
        public string BranchOrCompanyName { get; set; }
        public DateTime MixedDate { get; set; }
        public string FirstSprayableMessage { get; set; }
        public string AlternateEffectiveDate { get; set; }
        public string ApplicationLayer { get; set; }
        public string Ufn { get; set; }
        /// <summary>
        /// Must be set before PrintLabel runs, because PrintLabel enumerates it. Rows print in list
        /// order, and an empty list prints a table with no rows.
        /// </summary>
        public List<IngredientStruct> IngredientList { get; set; }
    }
}
