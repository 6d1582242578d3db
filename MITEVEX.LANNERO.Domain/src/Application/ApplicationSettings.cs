namespace MITEVEX.LANNERO.Domain.Application
{
    /// <summary>
    /// Holds the licence key, the login mode and the device serial port name as given to the
    /// constructor. Nothing here validates or reads them.
    /// </summary>
    public class ApplicationSettings
    {
        private string _licenseKey;
        private bool _isLoginAutomated;
        private string _serialPort;

        /// <summary>
        /// Creates a new ApplicationSettings Instance
        /// </summary>
        /// <param name="licenseKey">License Key</param>
        /// <param name="isLoginAutomated">Set to True if Login is Automated, False if it is User driven</param>
        /// <param name="serialPort">Device Serial Port</param>
        public ApplicationSettings(
            string licenseKey,
            bool isLoginAutomated,
            string serialPort)
        {
            // Stored as passed, so a null or empty key or port is kept unchanged.
            _licenseKey = licenseKey;
            _isLoginAutomated = isLoginAutomated;
            _serialPort = serialPort;
        }

        /// <summary>
        /// Returns or sets License Key
        /// </summary>
        public string LicenseKey
        {
            get { return _licenseKey; }
            set { _licenseKey = value; }
        }

        /// <summary>
        /// Returns or sets whether Login is Automated.
        /// </summary>
        /// <remarks>True if Login is Automated, False if it is User driven.</remarks>
        public bool IsLoginAutomated
        {
            get { return _isLoginAutomated; }
            set { _isLoginAutomated = value; }
        }

        /// <summary>
        /// Returns or sets Radio Port
        /// </summary>
        public string SerialPort
        {
            get { return _serialPort; }
            set { _serialPort = value; }
        }
    }
}
