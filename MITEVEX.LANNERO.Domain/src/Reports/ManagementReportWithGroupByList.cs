/*
 * Groups management report rows under one key and grouping kind, and computes column totals for
 * that group. Each total rounds every row's value to one decimal, adds them up, and rounds the sum
 * again. Math.Round with only a digit count uses banker's rounding.
 */
using System;
using System.Collections.Generic;

namespace MITEVEX.LANNERO.Domain.Reports
{
    public class ManagementReportWithGroupByList
    {
        private readonly string _groupByKey;
        private readonly List<ManagementReport> _managementReport;
        /// <summary>
        /// The grouping kind this group was built for. It uses the filter's enum.
        /// </summary>
        private readonly VocAndHapsReportFilter.GroupByEnum _groupByEnum;

        public VocAndHapsReportFilter.GroupByEnum GroupByEnum
        {
            get { return _groupByEnum; }
        }

        public string GroupByKey
        {
            get { return _groupByKey; }
        }

        public List<ManagementReport> ManagementReport
        {
            get { return _managementReport; }
        }

        public decimal MixedGallonTotal
        {
            get
            {
                decimal mixedGallonsTotal = 0;

                // Add the total mixed gallons for each row
                foreach (var row in ManagementReport)
                {
                    // Null strings count as 0 and non-numeric strings throw. Rows "1.25" and
                    // "1.35" round to 1.2 and 1.4, so the total is 2.6 rather than 2.6 taken from
                    // the raw sum.
                    mixedGallonsTotal += Math.Round(Convert.ToDecimal(row.MixedGallons), 1);
                }

                return Math.Round(mixedGallonsTotal, 1);
            }
        }

        public decimal MixedOuncesTotal
        {
            get
            {
                decimal mixedOuncesTotal = 0;

                // Add the total mixed ounces for each row
                foreach (var row in ManagementReport)
                {
                    mixedOuncesTotal += Math.Round(Convert.ToDecimal(row.MixedOunces), 1);
                }

                return Math.Round(mixedOuncesTotal, 1);
            }
        }

        public decimal TotalSprayedGallons
        {
            get
            {
                decimal totalSprayedGallons = 0;

                // Add the total sprayed gallons for each row
                foreach (var row in ManagementReport)
                {
                    // Rounds the mixed gallons before applying the percentage, and only the final
                    // sum is rounded. So this can differ from adding up each row's SprayedGallons.
                    // For example, "1.26" at "50" adds 1.3 × 0.5 = 0.65.
                    totalSprayedGallons += Math.Round(Convert.ToDecimal(row.MixedGallons), 1) * (Convert.ToDecimal(row.PercentSprayed) / 100);
                }

                return Math.Round(totalSprayedGallons, 1);
            }
        }

        public decimal TotalVocEmitted
        {
            get
            {
                decimal totalVocEmitted = 0;

                // Add the total VOC emitted for each row
                foreach (var row in ManagementReport)
                {
                    // Adds each row's per-gallon sprayed VOC value directly, without weighting by
                    // the gallons mixed or sprayed.
                    totalVocEmitted += Math.Round(row.VocPoundsPerGallonSprayed, 1);
                }

                return Math.Round(totalVocEmitted, 1);
            }
        }

        public decimal TotalVocLessExemptEmitted
        {
            get
            {
                decimal totalVocLessExemptEmitted = 0;

                // Add the total VocLessExempt Emitted for each row
                foreach (var row in ManagementReport)
                {
                    totalVocLessExemptEmitted += Math.Round(row.VocLessExemptPoundsPerGallonSprayed, 1);
                }

                return Math.Round(totalVocLessExemptEmitted, 1);
            }
        }

        public decimal TotalHaps
        {
            get
            {
                decimal totalHaps = 0;

                // Add the total Haps for each row
                foreach (var row in ManagementReport)
                {
                    // Like the other emission totals, this is a plain sum of rounded per-row
                    // values.
                    totalHaps += Math.Round(row.HapsPerGallon, 1);
                }

                return Math.Round(totalHaps, 1);
            }
        }

        public decimal TotalHapsEmitted
        {
            get
            {
                decimal totalHapsEmitted = 0;

                // Add the total Haps Emitted for each row
                foreach (var row in ManagementReport)
                {
                    totalHapsEmitted += Math.Round(row.HapsPerGallonEmitted, 1);
                }

                return Math.Round(totalHapsEmitted, 1);
            }
        }

        public decimal TotalSolidHaps
        {
            get
            {
                decimal totalSolidHaps = 0;

                // Add the total Solid Haps for each row
                foreach (var row in ManagementReport)
                {
                    totalSolidHaps += Math.Round(row.HapsSolidsPerGallon, 1);
                }

                return Math.Round(totalSolidHaps, 1);
            }
        }

        public decimal TotalSolidHapsEmitted
        {
            get
            {
                decimal totalSolidHapsEmitted = 0;

                // Add the total Solid Haps Emitted for each row
                foreach (var row in ManagementReport)
                {
                    totalSolidHapsEmitted += Math.Round(row.HapsSolidsPerGallonEmitted, 1);
                }

                return Math.Round(totalSolidHapsEmitted, 1);
            }
        }

        /// <summary>
        /// The list is stored as given. A null list makes every total throw when it is enumerated.
        /// </summary>
        public ManagementReportWithGroupByList(string groupByKey, VocAndHapsReportFilter.GroupByEnum groupByEnum, List<ManagementReport> managementReports)
        {
            _groupByKey = groupByKey;
            _managementReport = managementReports;
            _groupByEnum = groupByEnum;
        }
    }
}
