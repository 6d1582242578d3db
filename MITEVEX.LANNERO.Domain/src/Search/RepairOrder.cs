/*
 * Holds one repair order's search details as settable properties: dates, refinish hours, vehicle
 * and customer data, paint codes, notes and prices.
 */
using System;
using System.Collections.Generic;

namespace MITEVEX.LANNERO.Domain.Search
{
    public class RepairOrder
    {
        #region Public Properties

        public string RONumber { get; set; }
        /// <summary>
        /// DateTime properties that are never set read as DateTime.MinValue, not null.
        /// </summary>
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

        public string VehicleDescription
        {
            get
            {
                // Joins the four parts with single spaces, and string.Format renders a null part
                // as empty. For example, Year 2019 and Make X with null Model and Style give "2019
                // X  " with trailing spaces.
                return string.Format("{0} {1} {2} {3}", new Object[] { Year, Make, Model, Style });
            }
        }

        public string MixJobId { get; set; }

        public Double TotalUSPrice { get; set; }

        public Double TotalCANPrice { get; set; }

        public Double DiscountPercentage { get; set; }

        #endregion Public Properties
    }
}
