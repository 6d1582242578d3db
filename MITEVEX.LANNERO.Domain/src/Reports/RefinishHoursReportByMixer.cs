/*
 * Groups RefinishHoursReport rows under one mixer and mix account ID. All three values are fixed
 * at construction, but the returned list reference is the caller's own list, so it can still be
 * modified.
 */
using System.Collections.Generic;

namespace MITEVEX.LANNERO.Domain.Reports
{
    public class RefinishHoursReportByMixer
    {
        private readonly string _mixer;
        private readonly string _mixAaccountId;
        private readonly List<RefinishHoursReport> _refinishHoursReport;

        public string Mixer
        {
            get { return _mixer; }
        }

        public string MixAaccountID
        {
            get { return _mixAaccountId; }
        }

        public List<RefinishHoursReport> RefinishHoursReport
        {
            get { return _refinishHoursReport; }
        }

        public RefinishHoursReportByMixer(string mixer, string mixAaccountID, List<RefinishHoursReport> refinishHoursReport)
        {
            _mixer = mixer;
            _mixAaccountId = mixAaccountID;
            _refinishHoursReport = refinishHoursReport;
        }
    }
}
