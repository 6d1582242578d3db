namespace MITEVEX.LANNERO.ScaleIntegration.ScaleClient
{
    /// <summary>
    /// The server the scale client talks to, set once at start from the command.
    /// </summary>
    public static class HostManager
    {
        public static string Host { get; set; }
        public static int Port { get; set; }
    }
}
