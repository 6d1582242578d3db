/*
 * A principal wrapping a fresh anonymous identity with an empty role list, so IsInRole returns
 * false for every role.
 */
using System.Security.Principal;

namespace MITEVEX.LANNERO.Domain.User
{
    public class GenericLANNEROPrincipal : LANNEROPrincipal
    {

        #region Constructors
        public GenericLANNEROPrincipal() : base(new GenericLANNEROIdentity())
        {
        }
        #endregion

    }
}
