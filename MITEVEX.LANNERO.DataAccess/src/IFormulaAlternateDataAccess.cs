namespace MITEVEX.LANNERO.DataAccess
{
    public interface IFormulaAlternateDataAccess
    {
        string GetFleetName(string colorCode);
        /// <summary>
        /// Gets a paint company name from a supplier code.
        /// </summary>
        string GetPaintComapanyName(string supplierCode);
    }
}
