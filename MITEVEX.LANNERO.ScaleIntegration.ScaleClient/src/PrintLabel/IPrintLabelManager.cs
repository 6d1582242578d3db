namespace MITEVEX.LANNERO.Common
{
    /// <summary>
    /// Builds a mix label: set up styles, section and report info, add the label, publish it as a
    /// PDF, then print it once per copy.
    /// </summary>
    public interface IPrintLabelManager
    {
        bool NeedCheckForUnitsTooSmall { set; }
        void SetupStyles();
        void SetupDefaultSection();
        void SetupReportInfo(string title);
        void PrintLabel(PrintLabelData labelData, bool cumulativeWeights, bool showGramWeights, bool showEnvironmentalInfo);
        void PublishReport(string pdfFilePath);
        void PrintReport();
    }
}
