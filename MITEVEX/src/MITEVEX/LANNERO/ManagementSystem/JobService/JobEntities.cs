/*
 * Typed client for the job data service. JobEntities is a DataServiceContext bound to the service
 * root it is given, and it exposes one query per entity set; the classes below are what those
 * queries materialise. A Job holds its Vehicle, the vehicle's Color and a collection of Lines.
 * PaintLine is a separate set, keyed on its own Id and tied to a job only through JobId.
 */
namespace MITEVEX.LANNERO.ManagementSystem.JobService
{
    using System;
    using System.Collections.ObjectModel;
    using System.Data.Services.Client;
    using System.Data.Services.Common;

    /// <summary>
    /// Client context of RepairOrder/JobService.svc; one query per entity set.
    /// </summary>
    public class JobEntities : DataServiceContext
    {
        public JobEntities(Uri serviceRoot) : base(serviceRoot)
        {
        }

        /// <summary>
        /// Each get builds a new DataServiceQuery, and nothing is sent to the service until that
        /// query is enumerated or executed.
        /// </summary>
        public DataServiceQuery<Job> Jobs
        {
            get { return base.CreateQuery<Job>("Jobs"); }
        }

        public DataServiceQuery<PaintLine> PaintLines
        {
            get { return base.CreateQuery<PaintLine>("PaintLines"); }
        }

        /// <summary>
        /// The string passed to CreateQuery must match the entity set name on the service exactly,
        /// or the request addresses a set that does not exist.
        /// </summary>
        public DataServiceQuery<StatusHistory> StatusHistories
        {
            get { return base.CreateQuery<StatusHistory>("StatusHistories"); }
        }
    }

    /// <summary>
    /// A repair order. Closed, like the dates, may be null on the service.
    /// </summary>
    [DataServiceKey("Id")]
    public class Job
    {
        public int Id { get; set; }
        public string ShopId { get; set; }
        public string RONumber { get; set; }
        public Nullable<bool> Closed { get; set; }
        public Nullable<System.DateTime> DueOutTargetedOn { get; set; }
        public Nullable<System.DateTime> DueInScheduledOn { get; set; }
        public Nullable<System.DateTime> ArrivedOn { get; set; }

        public Vehicle Vehicle { get; set; }
        /// <summary>
        /// A Job created with new starts with an empty Lines collection rather than null.
        /// </summary>
        public Collection<Line> Lines { get; set; } = new Collection<Line>();
    }

    /// <summary>
    /// DataServiceKey names the property the client uses to identify and track an entity of this
    /// type.
    /// </summary>
    [DataServiceKey("Id")]
    public class Vehicle
    {
        public int Id { get; set; }
        public string ModelYear { get; set; }
        public string MakeDescription { get; set; }
        public string Model { get; set; }
        public string BodyStyle { get; set; }
        public string Type { get; set; }
        public string PlateNumber { get; set; }
        public string VIN { get; set; }

        public VehicleColor Color { get; set; }
    }

    [DataServiceKey("Id")]
    public class VehicleColor
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string PaintCode1 { get; set; }
        public string PaintCode2 { get; set; }
        public string PaintCode3 { get; set; }
    }

    /// <summary>
    /// A paint-material cost line of a job; the service assigns Id on insert.
    /// </summary>
    [DataServiceKey("Id")]
    public class PaintLine
    {
        public int Id { get; set; }
        /// <summary>
        /// JobId links the line to its Job by value only; there is no navigation property back to
        /// the job.
        /// </summary>
        public int JobId { get; set; }
        public string ShopId { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Both prices are nullable, so a line may carry neither, either or both.
        /// </summary>
        public Nullable<double> PriceRetail { get; set; }
        public Nullable<double> PriceCost { get; set; }
    }
}
