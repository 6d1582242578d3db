/*
 * One row of a cost-by-RO report, with a mix's identifiers, mixed ounces and its cost in three
 * currencies. Cost picks one of those costs by the currency code given at construction.
 */
using System;

namespace MITEVEX.LANNERO.Domain.Reports
{
    public class CostByRoReport
    {
        public DateTime Date { get; set; }
       
        public string RONumber { get; set; }
        public string ManufacturingCode { get; set; }
        public string Formula { get; set; }
        public string Alternate { get; set; }
        public string MixedOunces { get; set; }
        public decimal UsCost { get; set; }
        public decimal CanCost { get; set; }
        public decimal EuCost { get; set; }
        public string Aborted { get; set; }
        public string User { get; set; }
        public string CustomerName { get; set; }
        /// <summary>
        /// Protected, so only the constructor or a subclass sets it. Cost reads it to choose the
        /// currency.
        /// </summary>
        protected string CurrencyCode { get; set; }
        /// <summary>
        /// Not set by the constructor, so it stays 0 until assigned.
        /// </summary>
        public decimal MixedAmount { get; set; }

        public CostByRoReport(DateTime date, string user, string roNumber, string manufacturingCode, string formula, string alternate, string mixedOunces, decimal usCost, decimal canCost, decimal euCost, string aborted, string customerName, string currencyCode)
        {
            Date = date;
            User = user;
            RONumber = roNumber;
            ManufacturingCode = manufacturingCode;
            Formula = formula;
            Alternate = alternate;
            MixedOunces = mixedOunces;
            UsCost = usCost;
            CanCost = canCost;
            EuCost = euCost;
            Aborted = aborted;
            CustomerName = customerName;
            CurrencyCode = currencyCode;
        }

        public decimal Cost
        {
            get
            {
                // Exact, case-sensitive matches. "CAD" gives CanCost and "USD" gives UsCost; any
                // other code, including null, falls through to EuCost.
                if (CurrencyCode == "CAD")
                    return CanCost;

                if (CurrencyCode == "USD")
                    return UsCost;

                return EuCost;
            }
        }
    }
}
