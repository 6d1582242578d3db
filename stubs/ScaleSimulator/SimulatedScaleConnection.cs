// Stand-in for the scale device: a Mettler Toledo balance speaking MT-SICS on a serial port.
// Mono's SerialPort can't open a pty and never raises DataReceived, so this IScaleConnection plays
// the balance itself. It is compiled into the ScaleIntegration assembly (linked by its csproj)
// because the Scales config names connection types from that assembly.
//
// Connection string: Input=<file or FIFO>[,Model=<PANDA|PS7|BBA242>]   (Model defaults to PANDA)
// The input is read line by line as it grows (a plain file being appended to, or a FIFO):
//   wait <text>    wait until a command containing <text> (e.g. PLACE CONT. from D2 "PLACE CONT.")
//                  reaches the scale after the previous input line, then 200 ms more
//   key <n>        press key n: sends "K C <n>" (PANDA/PS7: 1 Yes/Up, 2 No/Down, 5 Abort, 8 Continue)
//   stop           long press that stops the scale: sends "K R 8"
//   pour <grams>   put grams on the pan (a container too; negative takes weight off)
//   # ...          comment; blank lines are skipped
// Weights: net = load - zero - tare. Z sets zero to the load, T tares the net load, TA <w> g sets
// the tare to w; S answers the net weight, or "S -" while the load is below zero; SIR also sends the
// net weight after every pour until @ resets the tare.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;

namespace MITEVEX.LANNERO.ScaleIntegration.ScaleConnections
{
    public class SimulatedScaleConnection : IScaleConnection
    {
        private const string SerialNumber = "SIM0000001";
        private const string SoftwareVersion = "1.00 1.0.0";
        private static readonly CultureInfo EnUs = CultureInfo.GetCultureInfo("en-US");

        private readonly string _connectionString;
        private readonly string _inputPath;
        private readonly string _model = "PANDA";
        private readonly object _sync = new object();
        private readonly Queue<string> _replies = new Queue<string>();
        private readonly List<string> _commands = new List<string>();
        private decimal _load;
        private decimal _zero;
        private decimal _tare;
        private bool _streaming;
        private bool _open;
        private bool _disposed;
        private bool _started;

        public event ScaleDataReceivedEventHandler ReceiveResponse;

        public SimulatedScaleConnection(string connectionString)
        {
            _connectionString = connectionString;
            foreach (var parameter in connectionString.Split(','))
            {
                var pair = parameter.Split(new[] { '=' }, 2);
                if (pair.Length != 2)
                    throw new ScaleConnectionException("Invalid Connection String");
                switch (pair[0].Trim().ToLowerInvariant())
                {
                    case "input":
                        _inputPath = pair[1].Trim();
                        break;
                    case "model":
                        _model = pair[1].Trim();
                        break;
                    default:
                        throw new ScaleConnectionException("Unknown Connection Parameter " + parameter);
                }
            }
            if (_inputPath == null)
                throw new ScaleConnectionException("Input is missing from the connection string");
        }

        public void Open()
        {
            lock (_sync)
            {
                if (_disposed)
                    return;
                _open = true;
                if (_started)
                    return;
                _started = true;
            }
            new Thread(ReplyLoop) { IsBackground = true, Name = "Scale simulator replies" }.Start();
            new Thread(InputLoop) { IsBackground = true, Name = "Scale simulator input" }.Start();
        }

        public void Close()
        {
            lock (_sync)
            {
                _open = false;
                _replies.Clear();
            }
        }

        public void Send(string command)
        {
            lock (_sync)
            {
                if (!_open)
                    return;
                _commands.Add(command);
                if (_commands.Count > 1000)
                    _commands.RemoveAt(0);
                Answer(command);
                Monitor.PulseAll(_sync);
            }
        }

        public void SetReadWriteTimeouts(int readTimeout, int writeTimeout)
        {
        }

        public void ResetReadWriteTimeouts()
        {
        }

        public bool DetectionMode
        {
            set { }
        }

        public bool IsOpen
        {
            get { return _open; }
        }

        public string ConnectionString
        {
            get { return _connectionString; }
        }

        public string ConnectionDelimiter { get; set; } = "\r\n";

        public void Dispose()
        {
            lock (_sync)
            {
                _disposed = true;
                _open = false;
                Monitor.PulseAll(_sync);
            }
        }

        // Called under _sync.
        private void Answer(string command)
        {
            var parts = command.Split(new[] { ' ' }, 2);
            var argument = parts.Length > 1 ? parts[1] : "";
            switch (parts[0])
            {
                case "@":
                    _tare = 0;
                    _streaming = false;
                    Reply(string.Format("I4 A \"{0}\"", SerialNumber));
                    break;
                case "I2":
                    Reply(string.Format("I2 A \"{0}\"", _model));
                    break;
                case "I3":
                    Reply(string.Format("I3 A \"{0}\"", SoftwareVersion));
                    break;
                case "I4":
                    Reply(string.Format("I4 A \"{0}\"", SerialNumber));
                    break;
                case "K":
                case "D":
                case "D2":
                case "DW":
                case "SLM":
                    Reply(parts[0] + " A");
                    break;
                case "Z":
                    _zero = _load;
                    _tare = 0;
                    Reply("Z A");
                    break;
                case "T":
                    _tare = _load - _zero;
                    Reply(string.Format(EnUs, "T S {0,10:0.00} g", _tare));
                    break;
                case "TA":
                    _tare = decimal.Parse(argument.Split(' ')[0], NumberStyles.Float, EnUs);
                    Reply(string.Format(EnUs, "TA A {0,10:0.00} g", _tare));
                    break;
                case "S":
                    Reply(WeightLine());
                    break;
                case "SIR":
                    _streaming = true;
                    Reply(WeightLine());
                    break;
                default:
                    Reply("ES");
                    break;
            }
        }

        private string WeightLine()
        {
            if (_load < _zero)
                return "S -";
            return string.Format(EnUs, "S S {0,10:0.00} g", _load - _zero - _tare);
        }

        private void Reply(string line)
        {
            _replies.Enqueue(line);
            Monitor.PulseAll(_sync);
        }

        private void ReplyLoop()
        {
            while (true)
            {
                string line;
                lock (_sync)
                {
                    while (_replies.Count == 0 && !_disposed)
                        Monitor.Wait(_sync);
                    if (_disposed)
                        return;
                    line = _replies.Dequeue();
                    if (!_open)
                        continue;
                }
                try
                {
                    var handler = ReceiveResponse;
                    if (handler != null)
                        handler(line);
                }
                catch (Exception e)
                {
                    // A serial port's reader thread would end here; the simulator keeps answering.
                    Console.Error.WriteLine("Scale simulator: {0} on \"{1}\": {2}", e.GetType().Name, line, e.Message);
                }
            }
        }

        private void InputLoop()
        {
            while (!File.Exists(_inputPath) && !_disposed)
                Thread.Sleep(100);
            if (_disposed)
                return;
            using (var reader = new StreamReader(new FileStream(_inputPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                var line = new StringBuilder();
                var buffer = new char[256];
                while (!_disposed)
                {
                    var count = reader.Read(buffer, 0, buffer.Length);
                    if (count == 0)
                    {
                        Thread.Sleep(50);
                        continue;
                    }
                    for (var i = 0; i < count; i++)
                    {
                        if (buffer[i] != '\n')
                        {
                            line.Append(buffer[i]);
                            continue;
                        }
                        Perform(line.ToString().Trim());
                        line.Clear();
                    }
                }
            }
        }

        private void Perform(string input)
        {
            if (input.Length == 0 || input.StartsWith("#"))
                return;
            var parts = input.Split(new[] { ' ' }, 2);
            var argument = parts.Length > 1 ? parts[1].Trim() : "";
            var waited = false;
            lock (_sync)
            {
                switch (parts[0].ToLowerInvariant())
                {
                    case "wait":
                        while (!_disposed && !_commands.Exists(command => command.Contains(argument)))
                            Monitor.Wait(_sync);
                        waited = true;
                        break;
                    case "key":
                        Reply("K C " + argument);
                        break;
                    case "stop":
                        Reply("K R 8");
                        break;
                    case "pour":
                        _load += decimal.Parse(argument, NumberStyles.Float, EnUs);
                        if (_streaming)
                            Reply(WeightLine());
                        break;
                    default:
                        Console.Error.WriteLine("Scale simulator: unknown input line \"{0}\"", input);
                        break;
                }
                _commands.Clear();
            }
            if (waited)
                Thread.Sleep(200);
        }
    }
}
