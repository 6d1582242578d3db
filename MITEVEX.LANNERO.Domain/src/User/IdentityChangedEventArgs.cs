/*
 * Carries the login name for an IdentityChanged event.
 */
using System;

namespace MITEVEX.LANNERO.Domain.User
{
    public class IdentityChangedEventArgs : EventArgs
    {
        #region Private Fields

        private readonly string _login;
        #endregion 
        #region Public Accessors

        public string Login
        {
            get { return _login; }
        }

        #endregion 

        #region Constructors

        /// <summary>
        /// Stores the login exactly as given; LANNEROIdentity.ChangeIdentity is the one that
        /// lower-cases it before raising the event.
        /// </summary>
        public IdentityChangedEventArgs(string login)
        {
            _login = login;
        }

        #endregion 
    }
}
