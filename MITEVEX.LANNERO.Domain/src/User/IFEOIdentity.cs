using System;
using System.Security.Principal;
using MITEVEX.LANNERO.Common.Constants;
using ApplicationId = MITEVEX.LANNERO.Common.Constants.ApplicationId;

namespace MITEVEX.LANNERO.Domain.User
{
    /// <summary>
    /// Represents the current user.
    /// </summary>
    public interface IFEOIdentity : IIdentity
    {
        /// <summary>
        /// Info that we store for Admins.  Only available if the user is an admin.
        /// </summary>
        AdminInfo AdminInfo { get; }

        /// <summary>
        /// UserID is distinct from AdminId, which only carries meaning for admin users.
        /// </summary>
        Guid UserID { get; }

        /// <summary>
        /// Login type is exposed as a string, so comparisons are by text.
        /// </summary>
        string LoginType { get; }

        /// <summary>
        /// Gets the user settings.
        /// </summary>
        /// <value>The user settings.</value>
        UserSettings UserSettings { get; }

        /// <summary>
        /// Application Id.
        /// </summary>
        int ApplicationId { get; }

        /// <summary>
        /// Application Id as enum.
        /// </summary>
        ApplicationId ApplicationIdAsEnum { get; }

        /// <summary>
        /// Gets the content for Admins.  Only available if the user is an admin.
        /// AdId is not the admin learning id, but more of a master id that is saved in the database.
        /// </summary>
        Guid AdminId { get; }

        /// <summary>
        /// As long as we have it, this identity will be holding its Authentication Time.
        /// It will be updated on each TTL/Authentication Call
        /// </summary>
        DateTime LastActivityTimestamp { get; }

        /// <summary>
        /// The mixaccount that this user is logged in as.  Depending on 
        /// the "brand" of an admin, they may not be logged in as a mixbranded 
        /// test mixaccount, but the feoplatform or wd account.
        /// </summary>
        string MixAccountId { get; }

        /// <summary>
        /// Brand - pulled from session identity -- LANNEROPlatform, FlashMix, etc.
        /// </summary>
        string Brand { get; }

        /// <summary>
        /// Scale Flag - Scale Flag is set on login, may not need to return from
        /// the C# db on all the calls.
        /// </summary>
        bool IsScaleEnabled { get; set; }

        /// <summary>
        /// Identities are switched when you login as a different user (VTrol)
        /// </summary>
        event IdentityChangedEventHandler IdentityChanged;

        /// <summary>
        /// Change Identity
        /// </summary>
        /// <param name="newIdentity"></param>
        /// <param name="newLoginName"></param>
        void ChangeIdentity(LANNEROIdentity newIdentity, string newLoginName);
    }

    /// <summary>
    /// Event handler for when the identity changes.  (VTrol)
    /// </summary>
    public delegate void IdentityChangedEventHandler(object sender, IdentityChangedEventArgs e);
}
