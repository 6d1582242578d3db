namespace MITEVEX.LANNERO.ScaleIntegration.ScaleClient.ScaleManager
{
    /// <summary>
    /// The values the scale control window is opened with, taken from the start command.
    /// </summary>
    public class ScaleManagerParameter
    {
        public int MixAccountId { get; set; }
        public int ApplicationId { get; set; }
        public bool ShowEnvironmentalInformation { get; set; }
    }
}
