/*
 * Holds the criteria for the refinish hours report: a date range as strings, an RO number, a
 * mixer, and flags for leaving out aborted mixes and grouping by mixer.
 */
namespace MITEVEX.LANNERO.Domain.Reports
{
    public class RefinishHoursReportFilter
    {
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string RONumber { get; set; }
        public string Mixer { get; set; }
        public bool IsExcludeAborted { get; set; }
        public bool GroupByMixer { get; set; }

        public RefinishHoursReportFilter(string fromDate, string toDate, string roNumber, string mixer, bool isExcludeAborted, bool groupByMixer)
        {
            FromDate = fromDate;
            ToDate = toDate;
            RONumber = roNumber;
            Mixer = mixer;
            IsExcludeAborted = isExcludeAborted;
            GroupByMixer = groupByMixer;
        }
    }
}
