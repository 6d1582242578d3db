using System;

namespace MITEVEX.LANNERO.Domain.User
{
    public class AdminInfo
    {
        public AdminInfo(Guid adminUserId, int adminMixAccountId)
        {
            UserId = adminUserId;
            MixAccountId = adminMixAccountId;
        }

        /// <summary>
        /// An empty Guid and account zero stand for "no admin". LANNEROIdentity.AdminId reads UserId
        /// from this object.
        /// </summary>
        public AdminInfo() : this(Guid.Empty, 0)
        {
        }

        public Guid UserId { get; set; }

        public int MixAccountId { get; set; }
    }
}
