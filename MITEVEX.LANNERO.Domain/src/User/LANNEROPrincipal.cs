/*
 * Pairs an identity with a list of role names. Role checks use exact, case-sensitive string
 * equality.
 */
using System.Security.Principal;

namespace MITEVEX.LANNERO.Domain.User
{
	public class LANNEROPrincipal : IFEOPrincipal
	{
		#region Protected Fields

		protected IFEOIdentity _identity;
		protected string[] _roles;
		#endregion

		/// <summary>
		/// Starts with no roles, so IsInRole returns false for every role.
		/// </summary>
		public LANNEROPrincipal(IFEOIdentity identity) : this(identity, new string[] {})
		{
		}

		public LANNEROPrincipal(IFEOIdentity identity, string[] roles)
		{
			_identity = identity;
			_roles = roles;
		}

		/// <summary>
		/// Scans the roles in order and returns true on the first exact match. It throws if the
		/// roles array was passed as null.
		/// </summary>
		public bool IsInRole(string role)
		{
			foreach (var roleName in _roles)
				if (role == roleName) return true;

			return false;
		}


		IFEOIdentity IFEOPrincipal.Identity
		{
			get { return _identity; }
		}

		public IIdentity Identity
		{
			get { return _identity; }
		}

	}
}
