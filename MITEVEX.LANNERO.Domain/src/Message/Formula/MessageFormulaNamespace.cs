namespace MITEVEX.LANNERO.Domain.Message.Formula
{
    // The DataAccess layer imports this namespace; no type from it is used yet.
    internal static class MessageFormulaNamespace { }
}
