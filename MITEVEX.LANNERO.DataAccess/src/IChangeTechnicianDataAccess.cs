/*
 * Contract that returns the painters belonging to a mix account id.
 */
namespace MITEVEX.LANNERO.DataAccess
{
    public interface IChangeTechnicianDataAccess
    {
        System.Collections.Generic.List<Domain.User.Painter> GetPainters(int mixAccountID);
    }
}
