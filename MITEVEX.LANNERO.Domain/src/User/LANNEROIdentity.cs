/*
 * Represents a signed-in user: user ID, name, login type, application ID, per-user settings and
 * admin info. It can be built from a membership user or from explicit values. ChangeIdentity later
 * copies another identity's values into this one, installs a new principal on the current thread,
 * and raises IdentityChanged with the new login name. Several members read through UserSettings or
 * AdminInfo and throw when that object is null.
 */
using System;
using System.Security.Principal;
using System.Threading;
using System.Web.Security;
using MITEVEX.LANNERO.Common.Constants;

namespace MITEVEX.LANNERO.Domain.User
{
	public class LANNEROIdentity : IFEOIdentity
	{
		#region Private Fields

		private Guid _userId;
		private string _name;
		private string _loginType;
		private int _applicationId;
		private UserSettings _userSettings;

		/// <summary>
		/// Readonly and set only by the two value-based constructors. The membership constructor
		/// leaves it at DateTime.MinValue, and LoadNewIdentity does not refresh it.
		/// </summary>
		private readonly DateTime _lastActivityTimestamp;
		private readonly AdminInfo _adminInfo;
		#endregion 

        #region Public Events

        public event IdentityChangedEventHandler IdentityChanged;

        #endregion

        #region Constructors

        /// <summary>
        /// Unboxes ProviderUserKey to a Guid, which throws unless the key is a boxed Guid. The
        /// login type and activity time are left at their defaults.
        /// </summary>
        public LANNEROIdentity(MembershipUser user, int applicationId, UserSettings userSettings, AdminInfo userAdmin)
		{
            _adminInfo = userAdmin;
            _userId = (Guid)user.ProviderUserKey;
            // Stores the name in lower case, whereas the value-based constructors keep the name as
            // given.
            _name = user.UserName.ToLower();
            _applicationId = applicationId;           
            _userSettings = userSettings;
		}

		public LANNEROIdentity( Guid userId, string name, string loginType, int applicationId, UserSettings userSettings, AdminInfo userAdmin)
		{
		    _adminInfo = userAdmin;
            _userId = userId;
            _name = name;
			_loginType = loginType;
			_applicationId = applicationId;
			_userSettings = userSettings;
			_lastActivityTimestamp = DateTime.Now;
		}

	    /// <summary>
	    /// Leaves AdminInfo null, so reading AdminId on an identity built here throws.
	    /// </summary>
	    public LANNEROIdentity(Guid userId, string name, string loginType, int applicationId, UserSettings userSettings)
	    {
	        _userId = userId;
	        _name = name;
	        _loginType = loginType;
	        _applicationId = applicationId;
	        _userSettings = userSettings;
	        _lastActivityTimestamp = DateTime.Now;
	    }

	    #endregion 

        #region Public Properties

        public Guid UserID
		{
			get { return _userId; }
		}

        /// <summary>
        /// Implemented explicitly, so Name can be reached only through an IIdentity reference; this
        /// is why LoadNewIdentity casts to read it.
        /// </summary>
        string IIdentity.Name
		{
			get { return _name; }
		}


		public string LoginType
		{
            get 
            {
                return _loginType;
            }
		}

		public int ApplicationId
		{
			get { return _applicationId; }
		}

		public DateTime LastActivityTimestamp
		{
			get { return _lastActivityTimestamp; }
		}

		public string MixAccountId
		{
			get { return _userSettings.MixAccountId; }
		}

		public bool IsScaleEnabled
		{
		    get { return _userSettings.ScaleEnabled; }
            set { _userSettings.ScaleEnabled = value; }
		}

		public UserSettings UserSettings
		{
			get { return _userSettings; }
		}

	    public Guid AdminId
	    {
            get { return _adminInfo.UserId; }
	    }

	    /// <summary>
	    /// Casts the raw int, so an ID with no matching enum member still converts without error.
	    /// </summary>
	    public MITEVEX.LANNERO.Common.Constants.ApplicationId ApplicationIdAsEnum
		{
			get { return (MITEVEX.LANNERO.Common.Constants.ApplicationId)_applicationId; }
			set { _applicationId = Convert.ToInt32(value); }
		}

		public string Brand
		{
			get
			{
				// Returns "sw" for the Refinish application and "ms" for any other value,
				// including IDs that match no enum member.
				return ApplicationIdAsEnum == MITEVEX.LANNERO.Common.Constants.ApplicationId.Refinish ? "sw" : "ms";
			}
		}

	    public AdminInfo AdminInfo
	    {
	        get { return _adminInfo; }
	    }

	    #endregion

        #region Protected Methods

        /// <summary>
        /// Copies values instead of keeping a reference to newIdentity. A new UserSettings is built
        /// from only the mix account ID and the scale flag. AdminInfo and LastActivityTimestamp
        /// keep this instance's values.
        /// </summary>
        protected void LoadNewIdentity(LANNEROIdentity newIdentity)
		{
			_userId = newIdentity.UserID;
		    _name = ((IIdentity)newIdentity).Name;
			_loginType = newIdentity.LoginType;
			_applicationId = newIdentity.ApplicationId;
            _userSettings = new UserSettings(newIdentity.MixAccountId, newIdentity.IsScaleEnabled);

		    // Installs a principal that wraps this instance, not newIdentity, with the new login
		    // type as its only role.
		    Thread.CurrentPrincipal = new LANNEROPrincipal(this, new[] { newIdentity.LoginType });
		}

		/// <summary>
		/// Does nothing when no handler is attached.
		/// </summary>
		protected void OnIdentityChanged(string loginName)
		{
            if (IdentityChanged != null)
            {
                IdentityChanged(this, new IdentityChangedEventArgs(loginName));
            }      
		}
		#endregion


		#region IFEOIdentity Members

		/// <summary>
		/// State and the thread principal change before the event is raised, so handlers see the
		/// new values. A null login name throws at ToLower after the state has already changed, so
		/// the event is not raised.
		/// </summary>
		public void ChangeIdentity(LANNEROIdentity newIdentity, string newLoginName)
		{
			LoadNewIdentity(newIdentity);
			OnIdentityChanged(newLoginName.ToLower());
		}

		#endregion

        #region IIdentity Members

        string IIdentity.AuthenticationType
        {
            // Returns a fixed string, regardless of the login type passed to the constructors.
            get { return "ContosoPaintsAuth"; }
        }

        #endregion

        /// <summary>
        /// Virtual so that a subclass can report an anonymous user.
        /// </summary>
        public virtual bool IsAuthenticated
        {
            get { return true; }
        }
    }
}
