using System;
using MITEVEX.LANNERO.Common.Constants;
using MITEVEX.LANNERO.Common.Serialization;

namespace MITEVEX.LANNERO.Navigation.Parameters
{
    /// <summary>
    /// Specifies the parameters for Reports Details navigation.
    /// </summary>
    [Serializable]
    public class ManagementReportsDetailsParameters : NavigationParametersBase

    {
        #region Properties

        /// <summary>
        /// Gets/Sets the type of management report.
        /// </summary>
        [SerializeAsInt32]
        public ManagementReportType ReportType { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="reportType">Gets/sets report type.</param>
        public ManagementReportsDetailsParameters(ManagementReportType reportType)
        {
            // ReportType is serialized as an Int32, so the numeric values of ManagementReportType
            // members must stay stable.
            ReportType = reportType;
        }

        /// <summary>
        /// Parameterless constructor.
        /// </summary>
        public ManagementReportsDetailsParameters()
        {
        }

        #endregion
    }
}
