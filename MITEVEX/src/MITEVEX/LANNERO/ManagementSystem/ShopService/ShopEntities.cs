/*
 * Typed client for the shop data service. ShopEntities is bound to the service root it is given
 * and exposes the Users set, whose entities carry a shop id, a user name and a nullable Active
 * flag.
 */
namespace MITEVEX.LANNERO.ManagementSystem.ShopService
{
    using System;
    using System.Data.Services.Client;
    using System.Data.Services.Common;

    /// <summary>
    /// Client context of Shop/ShopService.svc.
    /// </summary>
    public class ShopEntities : DataServiceContext
    {
        public ShopEntities(Uri serviceRoot) : base(serviceRoot)
        {
        }

        public DataServiceQuery<User> Users
        {
            get { return base.CreateQuery<User>("Users"); }
        }
    }

    [DataServiceKey("Id")]
    public class User
    {
        public int Id { get; set; }
        public string ShopId { get; set; }
        public string UserName { get; set; }
        public Nullable<bool> Active { get; set; }
    }
}
