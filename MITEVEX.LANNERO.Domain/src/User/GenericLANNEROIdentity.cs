/*
 * An anonymous identity with an empty user ID, the name webuser, default settings and an empty
 * AdminInfo. Its application ID is read from the applicationID app setting.
 */
using System;
using System.Configuration;
using System.Security.Principal;

namespace MITEVEX.LANNERO.Domain.User
{
    public class GenericLANNEROIdentity : LANNEROIdentity
    {
        /// <summary>
        /// Convert.ToInt32 turns a missing setting into 0 but throws on non-numeric text.
        /// </summary>
        public GenericLANNEROIdentity() : base(Guid.Empty,
            "webuser",
            "ContosoAuthType",
            Convert.ToInt32(ConfigurationManager.AppSettings["applicationID"]), new UserSettings(), new AdminInfo())
        {
        }

        /// <summary>
        /// Reports false, whereas the base class reports true.
        /// </summary>
        public override bool IsAuthenticated
        {
            get { return false; }
        }
    }
}
