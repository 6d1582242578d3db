/*
 * Drives a scale over a text line protocol. Each call sends one command and opens the connection
 * first if it is closed. Replies arrive through the connection's ReceiveResponse event, which the
 * constructor wires to a keyword dispatcher. The stable-weight and device-information requests
 * reset an AutoResetEvent, send the command, and block until the reply parser on the receiving
 * thread stores the value and sets that event; if no reply comes in time they throw a
 * TimeoutException. Key replies raise the controller's key events instead. The target weight and
 * the last valid stable weight are shared between the ingredient display call and the weight
 * parser.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Threading;
using MITEVEX.LANNERO.Common;
using MITEVEX.LANNERO.Logging;
using MITEVEX.LANNERO.ScaleIntegration.ScaleConnections;

namespace MITEVEX.LANNERO.ScaleIntegration.ScaleControllers
{
    [ExcludeFromCodeCoverage("no tests")]
    public partial class GenericScaleController : IScaleController
    {
        private readonly IScaleConnection _scaleConnection;
        private readonly LogHelper _logHelper;
        private readonly ICollection<string> _logCategories;
        /// <summary>
        /// Milliseconds. The device-info wait uses it unchanged (1000 ms) and the stable-weight
        /// wait triples it (3000 ms).
        /// </summary>
        private readonly int _responseTimeoutBase = 1000;
        /// <summary>
        /// Written by the receive handler and read by the caller after the event fires. It is not
        /// cleared between calls, but the Reset in GetStableWeight means a value is only returned
        /// after a fresh reply sets the event.
        /// </summary>
        private decimal? _stableWeight;
        private readonly AutoResetEvent _stableWeightResponse = new AutoResetEvent(false);
        private ScaleInformation? _scaleInfo;
        private readonly AutoResetEvent _scaleInfoResponse = new AutoResetEvent(false);
        /// <summary>
        /// Starts at zero and is set to decimal.MinValue when a new ingredient is shown. After that
        /// it only takes parsed weights at or above the negated target.
        /// </summary>
        private decimal _lastValidStableWeight;
        private decimal _targetWeight;

        bool IScaleController.LoggingEnabled
        {
            get { return _logHelper.LoggingEnabled; }
        }

        public GenericScaleController(IScaleConnection scaleConnection, bool loggingEnabled)
        {
            // The banner line marks where each controller's log starts. The subscription must
            // exist before any command is sent, because replies arrive only through the event.
            _logHelper = new LogHelper(loggingEnabled, Category.LanneroLog);
            _logHelper.WriteLog("*******************************************************************************", Priority.Highest);
            _logCategories = new List<string> { Category.Exception.ToString(), Category.LanneroLog.ToString() };
            _scaleConnection = scaleConnection;
            _scaleConnection.ReceiveResponse += _scaleConnection_ResponseReceived;
            InitializeResponseDataObjects();
        }

        void IScaleController.DisplayPrimaryMessage(string message)
        {
            SendCommand("DSP1", message);
        }

        void IScaleController.DisplaySecondaryMessage(string message)
        {
            SendDisplaySecondaryMessage(message);
        }


        void IScaleController.DisplayIngredientWeight(decimal ingredientWeight)
        {
            _targetWeight = ingredientWeight;
            // MinValue means no stable weight at or above the negated target has been seen yet for
            // this ingredient.
            _lastValidStableWeight = decimal.MinValue;
            // The scale is sent the target as a negative number, so 250 goes out as "INGRD -250 g"
            // once SendCommand joins the arguments. Invariant culture keeps a dot as the decimal
            // separator, so 12.5 is sent as -12.5 under any locale.
            ingredientWeight = ingredientWeight * -1;
            string weightUnit = "g";

            _logHelper.WriteLog(string.Format("TargetWeight: {0} g", _targetWeight), _logCategories);
            _logHelper.WriteLog(string.Format("Displayed on Scale: {0} g", ingredientWeight), _logCategories);

            SendCommand("INGRD", ingredientWeight.ToString(CultureInfo.InvariantCulture), weightUnit);
        }

        decimal IScaleController.GetStableWeight()
        {
            // A reply that came after an earlier call timed out must not answer this one.
            _stableWeightResponse.Reset();
            SendCommand("STABLE");
            // Blocks the calling thread for at most 3000 ms while the receive thread parses the
            // reply.
            if (!_stableWeightResponse.WaitOne(_responseTimeoutBase * 3, true))
            {
                throw new System.TimeoutException("Scale timed out waiting for the stable weight");
            }
            _logHelper.WriteLog(string.Format("GetStableWeight: {0}", _stableWeight));
            // The event is set only after the parser stores a value, so this returns the freshly
            // parsed weight.
            return Convert.ToDecimal(_stableWeight);
        }

        decimal IScaleController.GetLastValidStableWeight()
        {
            return _lastValidStableWeight;
        }

        bool IScaleController.IsScaleSetToGrams(bool zeroScaleBeforeCheck)
        {
            // Answers true without sending anything to the scale, whatever zeroScaleBeforeCheck
            // is.
            return true;
        }

        void IScaleController.InitializeScale()
        {
            SendCommand("INITMODE");
        }

        void IScaleController.RestoreScale()
        {
            SendCommand("RESTORE");
            // Sends two separate commands in this order: first "RESTORE", then "DSP2 Dumb Scale
            // Mode".
            SendCommand("DSP2", "Dumb Scale Mode");
        }

        void IScaleController.ClearDisplay()
        {
            SendCommand("CLEAR");
        }

        void IScaleController.DisplayMessageList(List<string> messageList, int index)
        {
            // An index outside the list throws before anything is sent.
            SendDisplaySecondaryMessage(messageList[index]);
        }

        void IScaleController.Zero()
        {
            SendCommand("ZERO");
        }

        ScaleInformation IScaleController.GetScaleInfo()
        {
            _scaleInfoResponse.Reset();
            SendCommand("DEVICE");
            if (!_scaleInfoResponse.WaitOne(_responseTimeoutBase, true))
            {
                throw new System.TimeoutException("Scale timed out waiting for scale info response");
            }
            // The cast succeeds because the event is set only right after the parser stores a
            // value.
            return (ScaleInformation)_scaleInfo;
        }

        void IScaleController.CloseConnection()
        {
            if (_scaleConnection.IsOpen)
            {
                _scaleConnection.Close();
            }
        }

        private void SendCommand(string commandText)
        {
            // The connection is opened lazily here. Callers need no separate open step, and a
            // closed connection is reopened by the next command.
            OpenConnection();
            _logHelper.WriteLog("Command: " + commandText);
            _scaleConnection.Send(commandText);
        }

        private void SendCommand(string commandText, params string[] arguments)
        {
            string separator = " ";
            // Arguments are joined in the given order with single spaces after the command, so
            // ("DSP1", "Hello") gives "DSP1 Hello". Arguments containing spaces are not quoted. A
            // null message becomes empty text, which sends "DSP1 " with a trailing space.
            string joinedArguments = string.Join(separator, arguments);
            SendCommand(string.Format("{0} {1}", commandText, joinedArguments));
        }

        private void OpenConnection()
        {
            if (!_scaleConnection.IsOpen)
            {
                _scaleConnection.Open();
            }
        }

        private void SendDisplaySecondaryMessage(string message)
        {
            SendCommand("DSP2", message);
        }

        private void InitializeResponseDataObjects()
        {
            // Called only from the constructor. Both reply slots stay empty until the first
            // matching reply is parsed.
            _stableWeight = null;
            _scaleInfo = null;
        }

        private void ParseStableWeightResponse(string details)
        {
            decimal stableWeight;
            // The details keep the space after the keyword, and the Number style accepts leading
            // whitespace. The scale writes a dot whatever the culture. Unparsable text stores
            // nothing and does not signal, so GetStableWeight then times out.
            if (decimal.TryParse(details, NumberStyles.Number, CultureInfo.InvariantCulture, out stableWeight))
            {
                _stableWeight = stableWeight;
                // Example with target 250: a reading of -100 or 5 becomes the last valid weight,
                // while -300 leaves it unchanged. With target 0, only readings of zero or more
                // count. The weight is stored and the event is set either way.
                if (stableWeight >= -1 * _targetWeight)
                {
                    _lastValidStableWeight = stableWeight;
                }
                _stableWeightResponse.Set();
            }
        }

        private void ParseScaleInfoResponse(string details)
        {
            // The space left after the keyword is trimmed first. Splits into at most four parts,
            // so the last field keeps any further spaces. Fewer than four parts stores nothing,
            // and GetScaleInfo then times out.
            var values = details.TrimStart().Split(new[] { ' ' }, 4);
            if (values.Length == 4)
            {
                _scaleInfo = new ScaleInformation(values[0], values[1], values[2], values[3]);
                _scaleInfoResponse.Set();
            }
        }

        private void _scaleConnection_ResponseReceived(string data)
        {
            _logHelper.WriteLog("Response: " + data);
            // The keyword is the leading run of non-space characters, ending at a space or at the
            // end of the text. "SWGT 12.5" gives "SWGT" with details " 12.5", and a bare "Y" gives
            // "Y" with empty details. Text that starts with a space gives an empty keyword and
            // falls through the switch.
            string keyword = Regex.Match(data, @"^[^ ]+((?= )|$)").Value;
            // Removes the keyword only at the start. The separating space stays in the details,
            // and the parsers handle it.
            string details = Regex.Replace(data, string.Format(@"^{0}", keyword), string.Empty);
            // Unknown keywords are ignored. Key replies raise the matching event, when subscribed,
            // on whatever thread raises ReceiveResponse.
            switch (keyword)
            {
                case "SWGT":
                    ParseStableWeightResponse(details);
                    break;
                case "DEVICEINFO":
                    ParseScaleInfoResponse(details);
                    break;
                case "Y":
                    ((IScaleController)this).FireYesEvent();
                    break;
                case "N":
                    ((IScaleController)this).FireNoEvent();
                    break;
                case "A":
                    ((IScaleController)this).FireAbortEvent();
                    break;
                case "C":
                    ((IScaleController)this).FireContinueEvent();
                    break;
                case "U":
                    ((IScaleController)this).FireUpEvent();
                    break;
                case "D":
                    ((IScaleController)this).FireDownEvent();
                    break;
                case "S":
                    ((IScaleController)this).FireStopScaleEvent();
                    break;
            }
        }

        public event EventHandler Abort;
        public event EventHandler Continue;
        public event EventHandler Yes;
        public event EventHandler No;
        public event EventHandler Up;
        public event EventHandler Down;
        public event EventHandler StopScale;
        public event EventHandler DisplayWeightChanged;
    }
}
