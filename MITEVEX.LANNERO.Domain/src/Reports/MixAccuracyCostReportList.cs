/*
 * Groups MixAccuracyCostReport rows under one mixer name. Both values can be replaced through
 * their setters.
 */
using System.Collections.Generic;

namespace MITEVEX.LANNERO.Domain.Reports
{
    public class MixAccuracyCostReportList
    {
        public MixAccuracyCostReportList(string mixer, List<MixAccuracyCostReport> mixAccuracyCostReport)
        {
            Mixer = mixer;
            MixAccuracyCostReport = mixAccuracyCostReport;
        }

        public string Mixer { get; set; }
        public List<MixAccuracyCostReport> MixAccuracyCostReport { get; set; }
    }
}
