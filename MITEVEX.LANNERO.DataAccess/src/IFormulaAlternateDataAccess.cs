/*
 * Contract that resolves a fleet code and a supplier code to display names.
 */
namespace MITEVEX.LANNERO.DataAccess
{
    public interface IFormulaAlternateDataAccess
    {
        string GetFleetName(string fleetCode);
        string GetPaintComapanyName(string supplierCode);
    }
}
