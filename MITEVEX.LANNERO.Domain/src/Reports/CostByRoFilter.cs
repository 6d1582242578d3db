/*
 * Holds the criteria for a cost-by-RO report: the RO number, customer name, date range and
 * discount. Dates and the discount stay as strings and are not parsed or checked here.
 */
namespace MITEVEX.LANNERO.Domain.Reports
{
    public class CostByRoFilter
    {
        public string RONumber { get; set; }
        public string CustomerName { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        /// <summary>
        /// Flags whether Discount applies. The two are passed and stored separately.
        /// </summary>
        public bool IsDiscountEnabled { get; set; }
        public string Discount { get; set; }

        public CostByRoFilter(string roNumber, string customerName, string fromDate, string toDate, bool isDiscountEnabled, string discount)
        {
            RONumber = roNumber;
            CustomerName = customerName;
            FromDate = fromDate;
            ToDate = toDate;
            IsDiscountEnabled = isDiscountEnabled;
            Discount = discount;
        }
    }
}
