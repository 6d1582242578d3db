/*
 * FleetSearchFormulaResult pairs a fleet with one supplier color. The fleet name and code can only
 * be set by the constructor, while the supplier and color fields stay publicly settable.
 */
namespace MITEVEX.LANNERO.Domain.Search
{
    public class FleetSearchFormulaResult
    {
        /// <summary>
        /// The arguments are positional strings, with fleetCode first and fleetName second, so
        /// swapping them still compiles.
        /// </summary>
        public FleetSearchFormulaResult(string fleetCode, string fleetName, string supplierCode, string supplierName, string supplierRoot, string colorCode, string colorName)
        {
            FleetName = fleetName;
            SupplierCode = supplierCode;
            FleetCode = fleetCode;
            SupplierName = supplierName;
            SupplierRoot = supplierRoot;
            ColorName = colorName;
            ColorCode = colorCode;
        }

        public string FleetName { get; private set; }
        public string FleetCode { get; private set; }
        public string SupplierCode { get; set; }
        public string SupplierName { get; set; }
        public string SupplierRoot { get; set; }
        public string ColorName { get; set; }
        public string ColorCode { get; set; }
    }
}
