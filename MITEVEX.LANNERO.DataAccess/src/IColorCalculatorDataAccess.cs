namespace MITEVEX.LANNERO.DataAccess
{
    /// <summary>
    /// Colour calculator data access; ColorCalculatorDataAccess declares no members, so neither does this.
    /// </summary>
    public interface IColorCalculatorDataAccess
    {
    }
}
