/*
 * Holds the criteria for the VOC and HAPS report: a date range as strings, text filters, a
 * grouping kind and a summary flag. GroupByList pairs each grouping kind with a display name.
 * ManagementReportWithGroupByList uses GroupByEnum to tag grouped rows.
 */
namespace MITEVEX.LANNERO.Domain.Reports
{
    public class VocAndHapsReportFilter
    {
        public string FromDate { get; set; }
        public string ToDate { get; set; }

        public string RONumber { get; set; }
        public string MixAccountID { get; set; }
        public string SprayBooth { get; set; }
        public string VehicleType { get; set; }
        public string ProductType { get; set; }
        public GroupByEnum GroupBy { get; set; }
        public string Mixer { get; set; }

        public bool Summary { get; set; }

        /// <summary>
        /// Pairs a grouping kind with its display text. Both are fixed at construction.
        /// </summary>
        public  class GroupByList
        {
            private readonly GroupByEnum _groupByEnum;
            private readonly string _name;
            public GroupByEnum GroupByEnum
            {
                get { return _groupByEnum; }
            }

            public string Name
            {
                get { return _name; }
            }

            public GroupByList(GroupByEnum groupByEnum, string name)
            {
                _groupByEnum = groupByEnum;
                _name = name;
            }
        }

        /// <summary>
        /// NoGrouping is the first member, so an unset GroupByEnum value means no grouping.
        /// </summary>
        public enum GroupByEnum
        {
            NoGrouping,
            RONumber,
            Mixer,
            SprayBooth,
            VehicleType,
            ProductType
        }

        /// <summary>
        /// The parameter order differs from the property order: mixer comes fourth, before
        /// mixAccountID. Positional callers have to follow the signature.
        /// </summary>
        public VocAndHapsReportFilter(string fromDate, string toDate, string roNumber, string mixer, string mixAccountID, string sprayBooth, string vehicleType, string productType, GroupByEnum groupBy, bool summary)
        {
            FromDate = fromDate;
            ToDate = toDate;
            RONumber = roNumber;
            MixAccountID = mixAccountID;
            SprayBooth = sprayBooth;
            VehicleType = vehicleType;
            ProductType = productType;
            GroupBy = groupBy;
            Mixer = mixer;
            Summary = summary;
        }
    }
}
