using System;
using System.Collections.Generic;

namespace MITEVEX.LANNERO.ManagementSystem
{
    /// <summary>
    /// A repair order as the management system reports it; the adapter turns it into the search
    /// model. Any DateTime that is not filled stays DateTime.MinValue.
    /// </summary>
    public class RepairOrder
    {
        public string RONumber { get; set; }
        public DateTime TargetDate { get; set; }
        public double RefinishHours { get; set; }
        public string Year { get; set; }
        public string Make { get; set; }
        public string Model { get; set; }
        public string Style { get; set; }
        public bool ROComplete { get; set; }
        public DateTime ScheduleDate { get; set; }
        public DateTime ArrivalDate { get; set; }
        public string CustomerName { get; set; }
        public string EstimatorName { get; set; }
        public string LicensePlate { get; set; }
        public string VIN { get; set; }
        public string PaintCode1 { get; set; }
        public string PaintCode2 { get; set; }
        public string PaintCode3 { get; set; }
        public string ColorName { get; set; }
        public IEnumerable<string> Notes { get; set; }
    }
}
