/*
 * Describes a painter with account, user, employee and login details. Each of the three
 * constructors fills a different subset, and only PainterName can change afterward.
 */
using System;

namespace MITEVEX.LANNERO.Domain.User
{
    public class Painter
    {
        #region Constructors
        public Painter(string mixAccountID, Guid userID, int customerAccountEmployeeID, string painterName, string loginName)
        {
            MixAccountID = mixAccountID;
            UserID = userID;
            CustomerAccountEmployeeID = customerAccountEmployeeID;
            PainterName = painterName;
            LoginName = loginName;
        }

        /// <summary>
        /// Leaves MixAccountID null and the employee ID at 0.
        /// </summary>
        public Painter(Guid userId, string loginName, string painterName)
        {
            UserID = userId;
            LoginName = loginName;
            PainterName = painterName;
        }

        /// <summary>
        /// Leaves UserID as Guid.Empty, the employee ID at 0 and LoginName null.
        /// </summary>
        public Painter(string mixAccountID, string painterName)
        {
            
            MixAccountID = mixAccountID;
            PainterName = painterName;
        }
        #endregion
        #region Public Properties

        public string MixAccountID { get; private set; }

        public Guid UserID { get; private set; }

        public int CustomerAccountEmployeeID { get; private set; }

        public string PainterName { get; set; }

        public string LoginName { get; private set; }
        #endregion Public Properties
    }
}
