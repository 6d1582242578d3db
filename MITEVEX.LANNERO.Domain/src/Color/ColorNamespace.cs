namespace MITEVEX.LANNERO.Domain.Color
{
    // The DataAccess layer imports this namespace; no type from it is used yet.
    internal static class ColorNamespace { }
}
