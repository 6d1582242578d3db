using System;
using System.Collections.Generic;
using System.IO.Ports;

namespace MITEVEX.LANNERO.ScaleIntegration.ScaleConnections
{
    public class SerialPortScaleConnection : IScaleConnection, IDisposable
    {
        private readonly SerialPort _serialPort;
        private string _connectionString;
        private bool _detectionMode = true;
        private event ScaleDataReceivedEventHandler _receiveResponse;
        private bool _disposed;

        /// <summary>
        ///  Initializes a new instance of the SerialPortScaleConnection class
        /// </summary>
        /// <param name="connectionString"></param>
        public SerialPortScaleConnection(string connectionString)
        {
            _connectionString = connectionString;
            _serialPort = new SerialPort();
            Dictionary<string, string> connectionParameters = ParseConnectionString(connectionString);
            SetSerialPortProperties(connectionParameters);
            // Set after the parsed properties. WriteLine appends this and ReadLine waits for it.
            // ConnectionDelimiter can replace it.
            _serialPort.NewLine = "\r\n";
        }
        ~SerialPortScaleConnection()
        {
            Dispose(false);
        }

        event ScaleDataReceivedEventHandler IScaleConnection.ReceiveResponse
        {
            add
            {
                if (_disposed)
                {
                    return;
                }
                // Only the first subscriber is stored. In detection mode later subscribers are
                // silently ignored. Otherwise they throw.
                if (_receiveResponse == null)
                {
                    _receiveResponse += value;
                }
                else
                {
                    if (!_detectionMode) // having the attempt detection dosn't matter if in detect mode
                    {
                        // Multiple event handlers are not supported due to the inner working of the stateMachines(Only the last subscriber will get the event...so lets not support this)
                        throw new ScaleConnectionException("You can not have more than one event wired up to ReceiveResponse");
                    }
                }
            }
            remove
            {
                if (_disposed)
                {
                    return;
                }
                _receiveResponse -= value;
            }
        }

        void IScaleConnection.Open()
        {
            if (_disposed)
            {
                return;
            }
            try
            {
                if (!_serialPort.IsOpen)
                {
                    // Subscribe before opening so no DataReceived event is missed once the port is
                    // live.
                    _serialPort.DataReceived += _serialPort_DataReceived;
                    _serialPort.Open();
                    // Drop bytes buffered before this session so stale data is not delivered as a
                    // response.
                    _serialPort.DiscardInBuffer();
                    _serialPort.DiscardOutBuffer();
                }
            }
            catch (Exception ex)
            {
                // In detection mode a failed open is swallowed. The caller must check IsOpen.
                if (!_detectionMode)
                {
                    throw new ScaleConnectionException("Error opening scale connection", ex);
                }
                // we're in detection mode so lets ignore this exception and continue with the other ports
            }
        }

        void IScaleConnection.Close()
        {
            if (_disposed)
            {
                return;
            }
            if (_serialPort.IsOpen)
            {
                // Unsubscribe first so the handler does not run while the port is torn down.
                _serialPort.DataReceived -= _serialPort_DataReceived;
                _serialPort.DiscardInBuffer();
                _serialPort.DiscardOutBuffer();
                _serialPort.BaseStream.Dispose();
                _serialPort.Close();
            }
        }

        void IScaleConnection.Send(string command)
        {
            if (_disposed)
            {
                return;
            }
            if (_serialPort.IsOpen)
            {
                try
                {
                    _serialPort.WriteLine(command);//always send a line. i.e. terminate the command with the \r\n 
                }
                catch (Exception)
                {
                    // In detection mode send failures are silent and the caller retries.
                    if (!_detectionMode)
                    {
                        throw new ScaleConnectionException("Error sending command to Scale");
                    }
                    // we're in detection mode so lets ignore this exception and attempt to continue sending the command until no exception is thrown until we exhaust all retries before moving on. 
                }
            }
            else
            {
                if (!_detectionMode)
                {
                    throw new ScaleConnectionException("Scale Connection is not Open");
                }
                // we're in detection mode so lets ignore this exception and attempt to continue sending the command until no exception is thrown until we exhaust all retries before moving on. 
            }
        }

        /// <summary>
        /// ReadTimeout bounds how long ReadLine in the DataReceived handler waits for the
        /// delimiter.
        /// </summary>
        void IScaleConnection.SetReadWriteTimeouts(int readTimeout, int writeTimeout)
        {
            _serialPort.WriteTimeout = writeTimeout;
            _serialPort.ReadTimeout = readTimeout;
        }

        void IScaleConnection.ResetReadWriteTimeouts()
        {
            _serialPort.WriteTimeout = SerialPort.InfiniteTimeout;  //infinite
            _serialPort.ReadTimeout = SerialPort.InfiniteTimeout; //infinite
        }

        bool IScaleConnection.DetectionMode
        {
            set { _detectionMode = value; }
        }

        bool IScaleConnection.IsOpen
        {
            get
            {
                if (_disposed) return false;
                return _serialPort.IsOpen;
            }
        }

        public string ConnectionString
        {
            get { return _connectionString; }
        }

        string IScaleConnection.ConnectionDelimiter
        {
            get
            {
                if (_disposed)
                {
                    return "";
                }
                return _serialPort.NewLine;
            }
            set
            {
                if (_disposed)
                {
                    return;
                }
                _serialPort.NewLine = value;
            }
        }

        /// <summary>
        /// Parse the connection String into the connection paramaters
        /// </summary>
        /// <param name="connectionstring"></param>
        /// <returns></returns>
        private static Dictionary<string, string> ParseConnectionString(string connectionstring)
        {
            char parameterDelimiter = ',';
            char parameterValueSeparator = '=';
            Dictionary<string, string> connectionParameters = new Dictionary<string, string>();
            // "PortName=COM3,BaudRate=9600" gives {"portname":"com3","baudrate":"9600"}. Values
            // are lower-cased too, so enum parsing must ignore case.
            string[] parameters = connectionstring.Split(parameterDelimiter);

            foreach (string parameter in parameters)
            {
                string[] parameterArray = parameter.Split(parameterValueSeparator);
                // An empty segment (trailing comma), a segment without '=' or one with a second
                // '=' throws. A repeated key throws ArgumentException from Dictionary.Add, which
                // is not wrapped.
                if (parameterArray.Length == 2)
                {
                    string key = parameterArray[0].ToLower();
                    string value = parameterArray[1].ToLower();
                    connectionParameters.Add(key, value);
                }
                else
                {
                    throw new ScaleConnectionException("Invalid Connection String");
                }
            }
            return connectionParameters;
        }

        /// <summary>
        /// Set the serial port properties from the supplied connection string
        /// </summary>
        /// <param name="connectionParamaters"></param>
        private void SetSerialPortProperties(IEnumerable<KeyValuePair<string, string>> connectionParamaters)
        {
            // Any parameter not listed keeps the SerialPort default. Every failure, including an
            // unknown key, is rethrown wrapped in a ScaleConnectionException.
            try
            {
                foreach (KeyValuePair<string, string> pair in connectionParamaters)
                {
                    switch (pair.Key)
                    {
                        case "portname":
                            _serialPort.PortName = pair.Value;
                            break;
                        case "baudrate":
                            _serialPort.BaudRate = Convert.ToInt32(pair.Value);
                            break;
                        case "parity":
                            _serialPort.Parity = (Parity)Enum.Parse(typeof(Parity), pair.Value, true);
                            break;
                        case "databits":
                            _serialPort.DataBits = Convert.ToInt32(pair.Value);
                            break;
                        case "stopbits":
                            _serialPort.StopBits = (StopBits)Enum.Parse(typeof(StopBits), pair.Value, true);
                            break;
                        case "handshake":
                            _serialPort.Handshake = (Handshake)Enum.Parse(typeof(Handshake), pair.Value, true);
                            break;

                        default:
                            throw new ScaleConnectionException(string.Format("Unknown Connection Parameter {0}={1}", pair.Key, pair.Value));
                    }
                }
            }
            catch (Exception exception)
            {
                throw new ScaleConnectionException("Invalid Connection Parameter Value", exception);
            }
        }

        /// <summary>
        /// Raised on a SerialPort worker thread. With no subscriber nothing is read and the data
        /// stays buffered.
        /// </summary>
        private void _serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            if (_disposed||_receiveResponse == null)
            {
                return;
            }
            if (_detectionMode)
            {
                ReadSerialPortAndSuppressExceptions();
            }
            else
            {
                ReadSerialPort();
            }
        }

        /// <summary>
        /// Only timeouts are absorbed here. Other exceptions, including ones from the subscriber,
        /// leave the handler.
        /// </summary>
        private void ReadSerialPort()
        {
            try
            {
                _receiveResponse(_serialPort.ReadLine());
            }
            catch (TimeoutException)
            {
                //lets leave it up to the timeout timer on the state machine to kick in
                return;
            }
        }

        /// <summary>
        /// Detection mode swallows every read or handler error and relies on the state machine's
        /// timeout.
        /// </summary>
        private void ReadSerialPortAndSuppressExceptions()
        {
            try
            {
                _receiveResponse(_serialPort.ReadLine());
            }
            catch (Exception)
            {
                //lets leave it up to the timeout timer on the state machine to kick in
            }
        }
        
        public void Dispose()
        {
            Dispose(true);
        }

        private void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }
            // Set before cleanup so every public member becomes a no-op, even if cleanup throws.
            _disposed = true;
            // Suppress finalization only on explicit Dispose. The finalizer path still closes the
            // port below.
            if (disposing)
            {
                //No managed resources yet
                GC.SuppressFinalize(this);
            }
           //Ok cleanup anyway, these are actually unmanaged resources 
            if (_serialPort.IsOpen)
            {
                _serialPort.DiscardInBuffer();
                _serialPort.DiscardOutBuffer();
                _serialPort.BaseStream.Dispose();
                _serialPort.Close();
            }
            _serialPort.Dispose();
        }
    }
}
