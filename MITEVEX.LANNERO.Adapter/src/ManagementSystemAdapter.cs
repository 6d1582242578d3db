/*
 * Copies management-system repair orders into the search domain's RepairOrder, one at a time or as
 * a list, carrying every field across unchanged except Year. A null order yields null, and the
 * list overload passes each element through the single-order overload. Year goes through
 * ConvertYear, which widens two-digit years using a pivot one year past the current date.
 */
using System.Collections.Generic;
using MITEVEX.LANNERO.Domain.Search;

namespace MITEVEX.LANNERO.Adapter
{
    public static class ManagementSystemAdapter
    {
        public static RepairOrder ROAdapter(ManagementSystem.RepairOrder ro)
        {
            if (ro == null) return null;

            return new RepairOrder
            {
                RONumber = ro.RONumber,
                TargetDate = ro.TargetDate,
                RefinishHours = ro.RefinishHours,
                Year = ConvertYear(ro.Year),
                Make = ro.Make,
                Model = ro.Model,
                Style = ro.Style,
                ROComplete = ro.ROComplete,
                ScheduleDate = ro.ScheduleDate,
                ArrivalDate = ro.ArrivalDate,
                CustomerName = ro.CustomerName,
                EstimatorName = ro.EstimatorName,
                LicensePlate = ro.LicensePlate,
                VIN = ro.VIN,
                PaintCode1 = ro.PaintCode1,
                PaintCode2 = ro.PaintCode2,
                PaintCode3 = ro.PaintCode3,
                ColorName = ro.ColorName,
                Notes = ro.Notes
            };
        }

        /// <summary>
        /// With next year ending in 26, "25" becomes 2025, while "26" becomes 1926 and "00" becomes
        /// 1900 because zero is excluded. Values of any other length return as given, and two
        /// non-digit characters make Convert.ToInt32 throw.
        /// </summary>
        private static string ConvertYear(string year)
        {
            if (string.IsNullOrEmpty(year))
            {
                return null;
            }

            if (year.Length == 2)
            {
                var yearInt = System.Convert.ToInt32(year);

                var futureYear = System.DateTime.Now.AddYears(1).Year - 2000;

                if (yearInt > 0 && yearInt < futureYear)
                {
                    return (yearInt + 2000).ToString();
                }
                else
                {
                    return (yearInt + 1900).ToString();
                }
            }

            return year;
        }

        public static IEnumerable<RepairOrder> ROAdapter(IEnumerable<ManagementSystem.RepairOrder> roList)
        {
            var result = new List<RepairOrder>();
            // Input order and count are kept, and a null item becomes a null entry in the result.
            foreach (var item in roList)
            {
                result.Add(ROAdapter(item));
            }

            return result;
        }
    }
}
