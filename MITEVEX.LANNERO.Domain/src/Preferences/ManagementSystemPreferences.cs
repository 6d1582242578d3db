namespace MITEVEX.LANNERO.Domain.Preferences
{
    /// <summary>
    /// Managment System Preferences
    /// </summary>
    public class ManagementSystemPreferences
    {
        /// <summary>
        /// Managment System Preferences
        /// </summary>
        /// <param name="managementSystemID">Management System ID or Name</param>
        /// <param name="userName">User Name</param>
        /// <param name="shopId">Shop ID</param>
        public ManagementSystemPreferences(string managementSystemID, string userName, string shopId)
        {
            // All three values are fixed at construction.
            ManagementSystemID = managementSystemID;
            UserName = userName;
            ShopId = shopId;
        }

        /// <summary>
        /// Returns Management System ID
        /// </summary>
        public string ManagementSystemID { get; private set; }

        /// <summary>
        /// Returns User Name
        /// </summary>
        public string UserName { get; private set; }

        /// <summary>
        /// Returns Shop ID
        /// </summary>
        public string ShopId { get; private set; }
    }
}
