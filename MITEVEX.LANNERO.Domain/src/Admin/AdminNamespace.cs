namespace MITEVEX.LANNERO.Domain.Admin
{
    // The DataAccess layer imports this namespace; no type from it is used yet.
    internal static class AdminNamespace { }
}
