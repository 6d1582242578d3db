using System;

namespace MITEVEX.LANNERO.Common.Constants
{
    /// <summary>
    /// Fixed user ids. AdminId is the user id of the administrator profile.
    /// </summary>
    public static class Users
    {
        public static readonly Guid AdminId = new Guid("a0000000-0000-0000-0000-000000000001");
    }
}
