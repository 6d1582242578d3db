namespace MITEVEX.LANNERO.ManagementSystem.CustomerService
{
    using System;
    using System.Data.Services.Client;
    using System.Data.Services.Common;

    /// <summary>
    /// Client context of RepairOrder/CustomerService.svc.
    /// </summary>
    public class CustomerEntities : DataServiceContext
    {
        public CustomerEntities(Uri serviceRoot) : base(serviceRoot)
        {
        }

        public DataServiceQuery<VehicleOwner> VehicleOwners
        {
            get { return base.CreateQuery<VehicleOwner>("VehicleOwners"); }
        }
    }

    [DataServiceKey("Id")]
    public class VehicleOwner
    {
        public int Id { get; set; }
        public string ShopId { get; set; }
        public string NameFirst { get; set; }
        public string NameLast { get; set; }
        public Contact Contact { get; set; }
    }

    /// <summary>
    /// Complex value of an owner that ties it to the job it came in with.
    /// </summary>
    public class Contact
    {
        public int JobId { get; set; }
    }
}
