using System.Security.Principal;

namespace MITEVEX.LANNERO.Domain.User
{
    /// <summary>
    /// Represents a generic, standard Principal.
    /// </summary>
    public interface IFEOPrincipal : IPrincipal
    {
        /// <summary>
        /// Gets identity of the current principal.
        /// </summary>
        new IFEOIdentity Identity { get; }
    }
}
