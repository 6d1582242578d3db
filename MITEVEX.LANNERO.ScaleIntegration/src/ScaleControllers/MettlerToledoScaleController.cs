/*
 * Drives a weighing scale through text commands sent over an IScaleConnection, and turns its
 * replies into return values, events and exceptions. Most command methods send one command and
 * then block for up to _commandTimeOut on an AutoResetEvent kept for that reply. The connection's
 * ReceiveResponse callback parses each reply and dispatches on its Id to a Process handler, which
 * stores any data in a field and sets the event so the waiting method can read that field. Most
 * handler errors go through ThrowException, which posts them to a captured SynchronizationContext
 * when one exists. A background thread scrolls secondary-display text that is wider than the
 * screen. Command methods check _disposed first and return a default value instead of sending.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Configuration;
using System.Text.RegularExpressions;
using MITEVEX.LANNERO.Logging;
using MITEVEX.LANNERO.Common;
using MITEVEX.LANNERO.ScaleIntegration.ScaleConnections;

namespace MITEVEX.LANNERO.ScaleIntegration.ScaleControllers
{
    /// <summary>
    /// Implements IScaleController, IDisposable and IScaleLockable. The interface members are
    /// explicit, so callers reach them through the interface types, and the class calls its own
    /// members through casts such as ((IScaleController)this).
    /// </summary>
    public class MettlerToledoScaleController : IScaleController, IDisposable, IScaleLockable
    {
        #region enums

        /// <summary>
        /// Holds an error-like status seen by a reply handler, for the method waiting on that reply
        /// to inspect after its wait. _scaleConnection_ReceiveResponse resets it to None at the
        /// start of every reply, so it describes only the most recent reply.
        /// </summary>
        private enum ScaleResponseException
        {
            None,
            BalanceInUnderloadRange,
            BalanceInOverloadRange,
            ZeroSettingNotPerformed
        }

        #endregion

        #region Constants

        /// <summary>
        /// Each command loop runs this many times. With 1, a command is sent once, and no
        /// acknowledgement within the timeout ends in a ScaleTimeoutException rather than a resend.
        /// </summary>
        private const int COMMAND_RETRY_LIMIT = 1;
        /// <summary>
        /// Argument for the K command: RestoreScale sets keymap 1, while InitializeScale and every
        /// successful DisplayWeight set keymap 3.
        /// </summary>
        private const int DEFAULT_SCALE_KEYMAP = 1;
        private const int SW_SCALE_KEYMAP = 3;

        #endregion

        #region Member Variables

        /// <summary>
        /// Character width of the secondary display, set to 12 in the constructor. Longer messages
        /// are handed to the scroller thread, and each scrolled frame is exactly this many
        /// characters wide. It is protected so a derived controller can change it.
        /// </summary>
        protected int _secondaryDisplayMaxScreenSize;

        private readonly ScaleConnections.IScaleConnection _scaleConnection;
        private readonly Thread _messageScrollerThread;

        /// <summary>
        /// Wait limit in milliseconds for every acknowledged command, so a silent scale blocks the
        /// caller for 15 seconds before the timeout exception.
        /// </summary>
        private readonly int _commandTimeOut = 15000;
        /// <summary>
        /// Each event is set by the handler for one reply Id and waited on by the method that sends
        /// the matching command. AutoResetEvent clears itself when a wait succeeds, so one reply
        /// releases one wait.
        /// </summary>
        private readonly AutoResetEvent _ingredientWeightResponse = new AutoResetEvent(false);
        private readonly AutoResetEvent _keyboardResponse = new AutoResetEvent(false);
        private readonly AutoResetEvent _primaryMessageResponse = new AutoResetEvent(false);
        private readonly AutoResetEvent _scrollingTextResetEvent = new AutoResetEvent(false);
        private readonly AutoResetEvent _stableWeightResponse = new AutoResetEvent(false);
        private readonly AutoResetEvent _tareResponse = new AutoResetEvent(false);
        private readonly AutoResetEvent _displayWeightResponse = new AutoResetEvent(false);
        private readonly AutoResetEvent _modelNameResponse = new AutoResetEvent(false);
        private readonly AutoResetEvent _softwareVersionResponse = new AutoResetEvent(false);
        private readonly AutoResetEvent _serialNumberResponse = new AutoResetEvent(false);
        private readonly AutoResetEvent _zeroScaleResponse = new AutoResetEvent(false);
        private readonly AutoResetEvent _scaleLockResponse = new AutoResetEvent(false);

        /// <summary>
        /// True only while GetStableWeight is waiting. Stable replies that arrive at other times,
        /// such as the stream started by MonitorStableWeight, update the weight fields but do not
        /// set _stableWeightResponse.
        /// </summary>
        private bool _gettingStableWeight;
        /// <summary>
        /// Weight reported by the last T reply. DisplayIngredientWeight adds it to the ingredient
        /// weight it sends with TA.
        /// </summary>
        private decimal _lastTareWeight;
        private decimal _lastStableWeight;
        private string _unitsOfMeasurement;
        /// <summary>
        /// Last stable reading not below minus _targetWeight. DisplayIngredientWeight resets it to
        /// decimal.MinValue, which GetLastValidStableWeight returns until a qualifying reading
        /// arrives.
        /// </summary>
        private decimal _lastValidStableWeight;
        /// <summary>
        /// Ingredient weight from the last successful DisplayIngredientWeight. It sets the lower
        /// bound, minus this value, for valid stable readings.
        /// </summary>
        private decimal _targetWeight;
        private string _modelName;
        private string _softwareVersion;
        private string _serialNumber;
        /// <summary>
        /// Shared with the scroller thread: DisplaySecondaryMessage writes the text and the flag,
        /// and SecondaryMessageThread reads them.
        /// </summary>
        private string _messageToScroll;
        private bool _scrollMessage;
        private ScaleResponseException _scaleResponseException = ScaleResponseException.None;
        private readonly LogHelper _logHelper;
        private readonly ICollection<string> _logCategories;
        private bool _scaleLockDownModeEnabled = false;
        private bool _scaleFirmwareIsValidForLockDownMode = false;

        /// <summary>
        /// Context that handler exceptions are posted to. The constructor captures it and
        /// InitializeScale refreshes it, each only when the calling thread has a current context.
        /// Otherwise it stays null and ThrowException throws on the thread delivering the reply.
        /// </summary>
        private SynchronizationContext _context;
        private bool _disposed;

        #endregion

        #region Events

        /// <summary>
        /// Backing delegates for the explicit IScaleController events. They are raised through the
        /// Fire methods, which skip the call when no handler is attached.
        /// </summary>
        private event EventHandler _abort;
        private event EventHandler _continue;
        private event EventHandler _yes;
        private event EventHandler _no;
        private event EventHandler _up;
        private event EventHandler _down;
        private event EventHandler _stopScale;
        private event EventHandler _displayWeightChanged;

        #endregion

        #region Protected Properties

        /// <summary>
        /// Opens the connection on demand whenever it is found closed, so every command send
        /// reconnects if needed. Code that must not reopen, such as CloseConnection and Dispose,
        /// uses the field instead.
        /// </summary>
        protected ScaleConnections.IScaleConnection ScaleConnection
        {
            get
            {
                if (!_scaleConnection.IsOpen)
                {
                    _scaleConnection.Open();
                }

                return _scaleConnection;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Sets up logging, subscribes to replies and starts the scroller thread. Replies from the
        /// scale are handled as soon as this returns.
        /// </summary>
        public MettlerToledoScaleController(ScaleConnections.IScaleConnection scaleConnection, bool loggingEnabled)
        {
            _logHelper = new LogHelper(loggingEnabled, Category.Exception);
            _logHelper.WriteLog("*******************************************************************************", Priority.High);

            _logCategories = new List<string> { Category.General.ToString(), Category.Exception.ToString() };

            _scaleConnection = scaleConnection;
            // Subscribing before any command is sent ensures that no acknowledgement can arrive
            // without a handler to set its wait event.
            _scaleConnection.ReceiveResponse += _scaleConnection_ReceiveResponse;

            _secondaryDisplayMaxScreenSize = 12;
            // A background thread does not keep the process alive. It blocks on
            // _scrollingTextResetEvent until DisplaySecondaryMessage hands it a long message.
            _messageScrollerThread = new Thread(SecondaryMessageThread) { IsBackground = true, Name = "Secondary Message Scroller"};
            _messageScrollerThread.Start();

            // Only a non-null context is stored, so a controller built on a thread without one
            // leaves _context null until InitializeScale runs on a thread that has one.
            if(SynchronizationContext.Current != null)
            {
                _context = SynchronizationContext.Current;
            }
        }

        #endregion

        #region IScaleController Impelmentation

        event EventHandler IScaleController.Abort
        {
            add { _abort += value; }
            remove { _abort -= value; }
        }

        event EventHandler IScaleController.Continue
        {
            add { _continue += value; }
            remove { _continue -= value; }
        }

        event EventHandler IScaleController.Yes
        {
            add { _yes += value; }
            remove { _yes -= value; }
        }

        event EventHandler IScaleController.No
        {
            add { _no += value; }
            remove { _no -= value; }
        }

        event EventHandler IScaleController.Up
        {
            add { _up += value; }
            remove { _up -= value; }
        }

        event EventHandler IScaleController.Down
        {
            add { _down += value; }
            remove { _down -= value; }
        }

        event EventHandler IScaleController.StopScale
        {
            add { _stopScale += value; }
            remove { _stopScale -= value; }
        }

        event EventHandler IScaleController.DisplayWeightChanged
        {
            add { _displayWeightChanged += value; }
            remove { _displayWeightChanged -= value; }
        }

        bool IScaleController.LoggingEnabled
        {
            get { return _logHelper.LoggingEnabled; }
        }

        /// <summary>
        /// Re-captures the caller's SynchronizationContext, so later handler exceptions are posted
        /// there, then switches the scale to keymap 3. A timeout in ChangeKeyMode propagates as
        /// ScaleTimeoutException.
        /// </summary>
        void IScaleController.InitializeScale()
        {
            if (SynchronizationContext.Current != null)
            {
                _context = SynchronizationContext.Current;
            }

            ChangeKeyMode(SW_SCALE_KEYMAP);
        }
        
        /// <summary>
        /// The order matters: DisplayWeight itself ends by setting keymap 3, so the switch back to
        /// keymap 1 must come after it, or the scale would be left on keymap 3. Any step that times
        /// out throws and skips the remaining steps.
        /// </summary>
        void IScaleController.RestoreScale()
        {
            _logHelper.WriteLog("RestoreScale()");

            ((IScaleController)this).ClearDisplay();
            DisplayWeight();
            ChangeKeyMode(DEFAULT_SCALE_KEYMAP);
            ((IScaleController)this).Zero();
            //required by the new firmware. Scale needs to be reset after pressing "Taste 2". 
            ResetScale();
        }

        void IScaleController.Zero()
        {
            for (var i = 0; i < COMMAND_RETRY_LIMIT; i++)
            {
                _logHelper.WriteLog("Command: Z (Zero) - Try " + (i + 1));

                if (_disposed)
                {
                    return;
                }

                ScaleConnection.Send("Z");

                if (_zeroScaleResponse.WaitOne(_commandTimeOut, true))
                {
                    return; //Command Successful
                }
            }
            
            _logHelper.WriteLog("Timed out trying to zero the scale", SeverityLevel.Error);
            if (_scaleResponseException == ScaleResponseException.ZeroSettingNotPerformed)
            {
                throw new ScaleTimeoutException("Scale is not stable");
            }
            throw new ScaleTimeoutException("Timed out trying to zero the scale");            
        }

        /// <summary>
        /// Sends S and waits for a stable reading, which ProcessStableWeightResponse stores in
        /// _lastStableWeight before setting the event. Dynamic and indeterminate replies are
        /// ignored there, so the wait ends only on a stable, underload or timeout outcome. Returns
        /// 0 without sending once the controller is disposed.
        /// </summary>
        decimal IScaleController.GetStableWeight()
        {
            for (var i = 0; i < COMMAND_RETRY_LIMIT; i++)
            {
                _logHelper.WriteLog("Command: S (Stable Weight) - Try " + (i + 1));

                if (_disposed)
                {
                    return 0M;
                }

                // Set before sending, so a reply that arrives quickly still finds the flag true
                // and sets the event.
                _gettingStableWeight = true;
                ScaleConnection.Send("S");

                if (_stableWeightResponse.WaitOne(_commandTimeOut, true))
                {
                    _gettingStableWeight = false;
                    // An underload reply also sets the event, in the "-" case of
                    // ProcessStableWeightResponse. This check turns that wake-up into a
                    // ScaleBalanceInUnderloadRangeException instead of returning a weight.
                    if (_scaleResponseException == ScaleResponseException.BalanceInUnderloadRange)
                    {
                        _logHelper.WriteLog("Scale Balance In Underload Range Exception");
                        throw new ScaleBalanceInUnderloadRangeException();
                    }
                    _logHelper.WriteLog(string.Format("GetStableWeight: {0}",_lastStableWeight));
                    return _lastStableWeight; //Command Successful
                }
            }
            
            _gettingStableWeight = false;
            _logHelper.WriteLog("Timed out trying to get the stable weight.", SeverityLevel.Error);
            throw new ScaleTimeoutException("Timed out trying to get the stable weight.");
        }

        decimal IScaleController.GetLastValidStableWeight()
        {
            return _lastValidStableWeight;
        }

        /// <summary>
        /// GetStableWeight is called only for its side effect: a stable reply stores its unit in
        /// _unitsOfMeasurement. The result is true only for exactly "g". Zero and weighing timeouts
        /// propagate to the caller.
        /// </summary>
        bool IScaleController.IsScaleSetToGrams(bool zeroScaleBeforeCheck)
        {
            if (zeroScaleBeforeCheck)
            {
                ((IScaleController)this).Zero();
            }

            ((IScaleController)this).GetStableWeight();

            return _unitsOfMeasurement == "g";
        }

        /// <summary>
        /// Shows the weight on the display and tares, which stores the tare in _lastTareWeight. It
        /// then sets a preset tare of ingredient plus tare with TA, and on acknowledgement starts
        /// the continuous stable-weight stream. Both DisplayWeight and Tare throw on timeout, so
        /// the TA is only sent after both succeed.
        /// </summary>
        void IScaleController.DisplayIngredientWeight(decimal ingredientWeight)
        {
            DisplayWeight();
            Tare();

            for (var i = 0; i < COMMAND_RETRY_LIMIT; i++)
            {
                _logHelper.WriteLog(string.Format("Command: TA {0} g (Display Ingredient Weight) - Try {1}", ingredientWeight + _lastTareWeight, i + 1));
                _logHelper.WriteLog(string.Format("Displayed on Scale: {0} g", ingredientWeight));
                
                if (_disposed)
                {
                    return;
                }

                // en-US formatting gives a '.' decimal separator whatever the thread culture. For
                // example, ingredient 250 and last tare 12.5 send "TA 262.5 g".
                ScaleConnection.Send(string.Format(CultureInfo.GetCultureInfo("en-US"), "TA {0} g", ingredientWeight + _lastTareWeight));
                _logHelper.WriteLog(string.Format("LastTareWeight: {0} g", _lastTareWeight), _logCategories);

                if (_ingredientWeightResponse.WaitOne(_commandTimeOut, true))
                {
                    //Force Stable Weight to fire
                    _lastStableWeight = decimal.MinValue;

                    // From here on, stable readings below -_targetWeight are not taken as valid.
                    // Resetting the last valid weight to decimal.MinValue makes
                    // GetLastValidStableWeight report no valid reading yet.
                    _targetWeight = ingredientWeight;
                    _lastValidStableWeight = decimal.MinValue;

                    _logHelper.WriteLog(string.Format("TargetWeight: {0} g", _targetWeight), _logCategories);
                    // Sent without waiting for a reply. Its stable replies keep refreshing
                    // _lastStableWeight and _lastValidStableWeight and fire DisplayWeightChanged.
                    MonitorStableWeight();
                    return; //Command Successful
                }
            }

            _logHelper.WriteLog("Timed out trying to display the ingredient weight.", SeverityLevel.Error);
            throw new ScaleTimeoutException("Timed out trying to display the ingredient weight.");
        }

        void IScaleController.ClearDisplay()
        {
            ((IScaleController)this).DisplayPrimaryMessage(string.Empty);
            ((IScaleController)this).DisplaySecondaryMessage(string.Empty);
        }

        /// <summary>
        /// Sends the text wrapped in double quotes. ClearDisplay passes an empty string to blank
        /// the primary display, and success needs a D A reply.
        /// </summary>
        void IScaleController.DisplayPrimaryMessage(string message)
        {
            for (var i = 0; i < COMMAND_RETRY_LIMIT; i++)
            {
                _logHelper.WriteLog(string.Format("Command: D \"{0}\" (Display Primary Message) - Try {1}",
                                                  message,
                                                  i + 1));

                if (_disposed)
                {
                    return;
                }

                ScaleConnection.Send(string.Format("D \"{0}\"", message));

                if (_primaryMessageResponse.WaitOne(_commandTimeOut, true))
                {
                    return; //Command Successful
                }
            }

            _logHelper.WriteLog("Timed out trying to display the primary message.", SeverityLevel.Error);
            throw new ScaleTimeoutException("Timed out trying to display the primary message.");
        }

        /// <summary>
        /// Text that fits in _secondaryDisplayMaxScreenSize characters is sent directly and stops
        /// any scrolling. Longer text is handed to the scroller thread, and this call returns
        /// without waiting for it. The message must not be null, since its Length is read first.
        /// </summary>
        void IScaleController.DisplaySecondaryMessage(string message)
        {
            if (message.Length > _secondaryDisplayMaxScreenSize)
            {
                _scrollMessage = false;           
                // The scroller sleeps 300 ms between frames. Clearing the flag and waiting longer
                // than that lets a running scroll leave its inner loop before the new text and
                // flag are set.
                Thread.Sleep(350);
                _messageToScroll = message;                
                _scrollMessage = true;            
                // Wakes SecondaryMessageThread, which reads _messageToScroll once when it wakes,
                // then scrolls that text while _scrollMessage stays true.
                _scrollingTextResetEvent.Set();
            }
            else
            {
                _scrollMessage = false;
                SendSecondaryMessage(message);
            }               
        }

        /// <summary>
        /// Only the entry at index is shown; an index outside the list throws from the indexer.
        /// </summary>
        void IScaleController.DisplayMessageList(List<string> messageList, int index)
        {
            ((IScaleController)this).DisplaySecondaryMessage(messageList[index]);
        }

        /// <summary>
        /// Uses the field, not the ScaleConnection property, so closing never triggers a reopen.
        /// </summary>
        void IScaleController.CloseConnection()
        {
            _scaleConnection.Close();
        }

        /// <summary>
        /// Issues the I2, I3 and I4 queries one after another. Any timeout propagates, and
        /// FirmwareVersion is always left empty.
        /// </summary>
        ScaleInformation IScaleController.GetScaleInfo()
        {
            var siStruct = new ScaleInformation
                               {
                                   ModelNumber = GetModelName(),
                                   SoftwareVersion = GetSoftwareVersion(),
                                   SerialNumber = GetSerialNumber(),
                                   FirmwareVersion = string.Empty
                               };
            return siStruct;
        }

        #endregion

        #region Destructor

        /// <summary>
        /// The finalizer path only marks the controller disposed. It does not lock, close or
        /// dispose the connection.
        /// </summary>
        ~MettlerToledoScaleController()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// On an explicit Dispose, locks the scale first when lockdown was requested and the
        /// firmware qualified, while the connection is still usable. A lock timeout is ignored so
        /// that closing still happens.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_scaleLockDownModeEnabled && _scaleFirmwareIsValidForLockDownMode)
                {
                    try
                    {
                        ((IScaleLockable) this).Lock();
                    }
                    catch (ScaleTimeoutException)
                    {
                        // Lock has logged the timeout; the connection is closed all the same.
                    }
                }
                _scaleConnection.Close();
                _scaleConnection.Dispose();
                GC.SuppressFinalize(this);
            }

            // Set last, so the Lock call above is not cut short by its own _disposed check.
            _disposed = true;
        }

        #endregion

        #region IScaleLockable Impelmentation

        /// <summary>
        /// Records whether lockdown is requested, then queries the scale model and compares it with
        /// the LockDownScaleModel app setting. For a matching model, the firmware parsed from
        /// scaleSoftwareVersion must be strictly newer than LastNonLockableScaleFirmwareVersion.
        /// Only timeouts are caught, so a version string that Version cannot parse makes this
        /// method throw.
        /// </summary>
        bool IScaleLockable.IsScaleLockable(bool scaleLockDownModeEnabled, string scaleSoftwareVersion)
        {
            string message = "Scale model version is not valid for Scale Lock.";
            _scaleLockDownModeEnabled = scaleLockDownModeEnabled;
            try
            {
                if (((IScaleController) this).GetScaleInfo().ModelNumber == ConfigurationManager.AppSettings["LockDownScaleModel"])
                {
                    // Takes the second whitespace-separated token when it consists of digits and
                    // dots. For "ABC 1.2.3 rest" the group is "1.2.3". With no match the group is
                    // empty, which the Version constructor rejects.
                    var re = new Regex(@"^\S+\s(?<firmware_v>(\d+\.*)+)\s*.*$");
                    Match scaleFirmwareMatch = re.Match(scaleSoftwareVersion);

                    var lastNonLockableScaleFirmwareVersion = new Version(ConfigurationManager.AppSettings["LastNonLockableScaleFirmwareVersion"]);
                    var mtScaleFirmwareVersion = new Version(scaleFirmwareMatch.Groups["firmware_v"].Value);

                    // Strict comparison: with a configured version of 1.0, firmware 1.1 qualifies
                    // and 1.0 does not.
                    if (mtScaleFirmwareVersion > lastNonLockableScaleFirmwareVersion)
                    {
                        _scaleFirmwareIsValidForLockDownMode = true;
                    }
                    else
                    {
                        _logHelper.WriteLog(message, SeverityLevel.Information);
                    }
                }
                else
                {
                    _logHelper.WriteLog(message, SeverityLevel.Information);
                }
            }
            catch (ScaleTimeoutException ex)
            {
                _logHelper.WriteLog(ex.Message, SeverityLevel.Error);
            }
            // The field is only ever set to true in this method, so once a check succeeds, later
            // calls return true even if they fail.
            return _scaleFirmwareIsValidForLockDownMode;
        }

        /// <summary>
        /// Sends SLM 1 and waits for SLM A. Unlock below differs only in sending SLM 0, and both
        /// share _scaleLockResponse.
        /// </summary>
        void IScaleLockable.Lock()
        {
            for (var i = 0; i < COMMAND_RETRY_LIMIT; i++)
            {
                _logHelper.WriteLog("Command: SLM 1 - Try " + (i + 1));

                if (_disposed)
                {
                    return;
                }

                ScaleConnection.Send("SLM 1");

                if (_scaleLockResponse.WaitOne(_commandTimeOut, true))
                {
                    return; //Command Successful
                }
            }

            _logHelper.WriteLog("Timed out trying to Lock Scale", SeverityLevel.Error);
            throw new ScaleTimeoutException("Timed out trying to Lock Scale");

        }

        void IScaleLockable.Unlock()
        {
            for (var i = 0; i < COMMAND_RETRY_LIMIT; i++)
            {
                _logHelper.WriteLog("Command: SLM 0 - Try " + (i + 1));

                if (_disposed)
                {
                    return;
                }

                ScaleConnection.Send("SLM 0");

                if (_scaleLockResponse.WaitOne(_commandTimeOut, true))
                {
                    return; //Command Successful
                }
            }

            _logHelper.WriteLog("Timed out trying to UnLock Scale", SeverityLevel.Error);
            throw new ScaleTimeoutException("Timed out trying to UnLock Scale");

        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Sends T. ProcessTareResponse stores the reported weight in _lastTareWeight before
        /// setting the event, so the value is ready when this returns.
        /// </summary>
        private void Tare()
        {
            for (var i = 0; i < COMMAND_RETRY_LIMIT; i++)
            {
                _logHelper.WriteLog("Command: T (Tare) - Try " + (i + 1));

                if (_disposed)
                {
                    return;
                }

                ScaleConnection.Send("T");

                if (_tareResponse.WaitOne(_commandTimeOut, true))
                {
                    return; //Command Successful
                }
            }
            
            _logHelper.WriteLog("Timed out trying to tare the scale.", SeverityLevel.Error);
            throw new ScaleTimeoutException("Timed out trying to tare the scale.");
        }

        /// <summary>
        /// Sends I2 and returns the first token of the reply data. Returns an empty string without
        /// sending once disposed.
        /// </summary>
        private string GetModelName()
        {
            for (var i = 0; i < COMMAND_RETRY_LIMIT; i++)
            {
                _logHelper.WriteLog("Command: I2 (Model Name) - Try " + (i + 1));

                if (_disposed)
                {
                    return "";
                }

                ScaleConnection.Send("I2");

                if (_modelNameResponse.WaitOne(_commandTimeOut, true))
                {
                    return _modelName; //Command Successful
                }
            }
            
            _logHelper.WriteLog("Timed out trying to get the model name", SeverityLevel.Error);
            throw new ScaleTimeoutException("Timed out trying to get the model name");
        }

        private string GetSoftwareVersion()
        {
            for (var i = 0; i < COMMAND_RETRY_LIMIT; i++)
            {
                _logHelper.WriteLog("Command: I3 (Software Version) - Try " + (i + 1));

                if (_disposed)
                {
                    return "";
                }

                ScaleConnection.Send("I3");

                if (_softwareVersionResponse.WaitOne(_commandTimeOut, true))
                {
                    return _softwareVersion; //Command Successful
                }
            }
            
            _logHelper.WriteLog("Timed out trying to get the software version", SeverityLevel.Error);
            throw new ScaleTimeoutException("Timed out trying to get the software version");
        }

        private string GetSerialNumber()
        {
            for (var i = 0; i < COMMAND_RETRY_LIMIT; i++)
            {
                _logHelper.WriteLog("Command: I4 (Serial Number) - Try " + (i + 1));

                if (_disposed)
                {
                    return "";
                }

                ScaleConnection.Send("I4");

                if (_serialNumberResponse.WaitOne(_commandTimeOut, true))
                {
                    return _serialNumber; //Command Successful
                }
            }

            _logHelper.WriteLog("Timed out trying to get the serial number", SeverityLevel.Error);
            throw new ScaleTimeoutException("Timed out trying to get the serial number");
        }

        /// <summary>
        /// Sends K with the keymap number. Any K A reply, including ones that carry no data,
        /// releases the wait.
        /// </summary>
        private void ChangeKeyMode(int mode)
        {
            for (var i = 0; i < COMMAND_RETRY_LIMIT; i++)
            {
                _logHelper.WriteLog(string.Format("Command: K {0} (Key Mode) - Try {1} ", mode, (i + 1)));

                if (_disposed)
                {
                    return;
                }

                ScaleConnection.Send(string.Format("K {0}", mode));
              
                if (_keyboardResponse.WaitOne(_commandTimeOut, true))
                {
                    return; //Command Successful
                }
            }

            _logHelper.WriteLog("Timed out trying to change key mode", SeverityLevel.Error);
            throw new ScaleTimeoutException("Timed out trying to change key mode");
        }

        /// <summary>
        /// Sends DW to return the display to weight mode. On success it also sets keymap 3, so
        /// callers that need another keymap must change it afterwards.
        /// </summary>
        private void DisplayWeight()
        {
            for (var i = 0; i < COMMAND_RETRY_LIMIT; i++)
            {
                _logHelper.WriteLog("Command: DW (Dispaly Weight) - Try " + (i + 1));

                if (_disposed)
                {
                    return;
                }

                ScaleConnection.Send("DW");

                if (_displayWeightResponse.WaitOne(_commandTimeOut, true))
                {
                    ChangeKeyMode(SW_SCALE_KEYMAP);
                    return; //Command Successful
                }
            }

            _logHelper.WriteLog("Timed out trying to display weight on scale", SeverityLevel.Error);
            throw new ScaleTimeoutException("Timed out trying to display weight on scale");
        }

        /// <summary>
        /// Sends the command that makes the scale stream readings. Each reply then arrives as an S
        /// reply and is handled by ProcessStableWeightResponse.
        /// </summary>
        private void MonitorStableWeight()
        {
            // Note - This response is not validated.

            if (_disposed)
            {
                return;
            }           
            
            _logHelper.WriteLog("Command: SR 0.1 g (Monitor Stable Weight)");
            ScaleConnection.Send("SIR");
        }

        /// <summary>
        /// Sends "@". The wait is on _serialNumberResponse, so it ends when an I4 A reply is
        /// handled.
        /// </summary>
        private void ResetScale()
        {
            for (var i = 0; i < COMMAND_RETRY_LIMIT; i++)
            {
                _logHelper.WriteLog("Command: @ (Reset Scale) - Try " + (i + 1));

                if (_disposed)
                {
                    return;
                }

                ScaleConnection.Send("@");

                if (_serialNumberResponse.WaitOne(_commandTimeOut, true))
                {
                    return; //Command Successful
                }
            }

            _logHelper.WriteLog("Timed out trying to reset the scale", SeverityLevel.Error);
            throw new ScaleTimeoutException("Timed out trying to reset the scale");
        }

        /// <summary>
        /// Fire-and-forget send used both by DisplaySecondaryMessage and by the scroller thread. D2
        /// replies are only checked for an unexpected status.
        /// </summary>
        private void SendSecondaryMessage(string message)
        {
            if (_disposed)
            {
                return;
            }

            _logHelper.WriteLog(string.Format("Command: D2 \"{0}\"", message));
            ScaleConnection.Send(string.Format("D2 \"{0}\"", message));

            // Note - This response is not validated.  Changed to eliminate delay. 
        }

        /// <summary>
        /// Handles replies with Id "K". "A" acknowledges a K command, "R 8" raises StopScale, and
        /// "C n" reports a key pressed while the MITEVEX keymap is active.
        /// </summary>
        private void ProcessKeyPress(ScaleResponse scaleResponse)
        {
            switch (scaleResponse.Status)
            {
                case "I":
                    break;
                case "A":
                    _keyboardResponse.Set();
                    break;
                case "R":
                    if(scaleResponse.Data == "8")
                    {
                        ((IScaleController) this).FireStopScaleEvent();
                    }
                    break;
                case "C":
                    ProcessKeyCode(scaleResponse);
                    break;
                case "L":
                    ThrowException(new ScaleException(string.Format("Key contorl command understood, but command parameter wrong - {0} {1}",
                        scaleResponse.Id, scaleResponse.Status)));
                    break;
                default:
                    ThrowException(new ScaleException(string.Format("Invalid Status Response for KeyPress - {0} {1}",
                        scaleResponse.Id, scaleResponse.Status)));
                    break;
            }
        }

        // Unexpected Response received for HMI Keypad keycodes used
        protected virtual void ProcessKeyCode(ScaleResponse scaleResponse)
        {
            // Data "1" and "2" each raise two events, so a handler listening for either Yes/No or
            // Up/Down reacts to the same key. Codes other than 1, 2, 5 and 8 are ignored. The
            // method is virtual so a derived controller can map keys differently.
            switch (scaleResponse.Data)
            {
                case "1": // Key Code A
                    {
                        ((IScaleController)this).FireYesEvent();
                        ((IScaleController)this).FireUpEvent();
                        break;
                    }
                case "2": // Key Code B
                    {
                        ((IScaleController)this).FireNoEvent();
                        ((IScaleController)this).FireDownEvent();
                        break;
                    }
                case "5": // Key Code E
                    ((IScaleController)this).FireAbortEvent();
                    break;
                case "8": // Key Code H
                    ((IScaleController)this).FireContinueEvent();
                    break;
            }
        }

        /// <summary>
        /// Each Fire method raises its event synchronously on the calling thread, usually the
        /// connection's reply thread, with this controller as sender.
        /// </summary>
        void IScaleController.FireContinueEvent()
        {
            if (_continue != null)
            {
                _continue(this, new EventArgs());
            }
        }

        void IScaleController.FireAbortEvent()
        {
            if (_abort != null)
            {
                _abort(this, new EventArgs());
            }
        }

        void IScaleController.FireDownEvent()
        {
            if (_down != null)
            {
                _down(this, new EventArgs()); 
            }
        }

        void IScaleController.FireNoEvent()
        {
            if (_no != null)
            {
                _no(this, new EventArgs());
            }
        }

        void IScaleController.FireUpEvent()
        {
            if (_up != null)
            {
                _up(this, new EventArgs());
            }
        }

        void IScaleController.FireYesEvent()
        {
            if (_yes != null)
            {
                _yes(this, new EventArgs());
            }
        }

        void IScaleController.FireStopScaleEvent()
        {
            if (_stopScale != null)
            {
                _stopScale(this, new EventArgs());
            }
        }

        private void ProcessBalanceModelResponse(ScaleResponse scaleResponse)
        {
            switch (scaleResponse.Status)
            {
                case "I":
                    break;
                case "A":
                    {
                        //Example: Response "I2 A PSL303" - we are only interested in PSL303
                        _modelName = scaleResponse.Data.Split(new[] {' '}, StringSplitOptions.RemoveEmptyEntries)[0];
                        _modelNameResponse.Set();
                    }
                    break;
                default:
                    ThrowException(new ScaleException(string.Format("Invalid Status Response for Balance Model - {0} {1}",
                        scaleResponse.Id, scaleResponse.Status)));
                    break;
            }
        }

        private void ProcessSoftwareVersionResponse(ScaleResponse scaleResponse)
        {
            switch (scaleResponse.Status)
            {
                case "I":
                    break;
                case "A":
                    {
                        _softwareVersion = scaleResponse.Data;
                        _softwareVersionResponse.Set();
                    }
                    break;
                default:
                    ThrowException(new ScaleException(string.Format("Invalid Status Response for Software Version - {0} {1}",
                        scaleResponse.Id, scaleResponse.Status)));
                    break;
            }
        }

        private void ProcessSerialNumberResponse(ScaleResponse scaleResponse)
        {
            switch (scaleResponse.Status)
            {
                case "I":
                    break;
                case "A":
                    {
                        _serialNumber = scaleResponse.Data;
                        _serialNumberResponse.Set();
                    }
                    break;
                default:
                    ThrowException(new ScaleException(string.Format("Invalid Status Response for Serial Number - {0} {1}",
                        scaleResponse.Id, scaleResponse.Status)));
                    break;
            }
        }

        private void ProcessScaleLockResponse(ScaleResponse scaleResponse)
        {
            switch (scaleResponse.Status)
            {
                case "I":
                    break;
                case "A":
                    {
                        _scaleLockResponse.Set();
                    }
                    break;
                default:
                    ThrowException(new ScaleException(string.Format("Invalid Status Response for Scale Lock - {0} {1}",
                        scaleResponse.Id, scaleResponse.Status)));
                    break;
            }
        }

        private void ProcessZeroScaleResponse(ScaleResponse scaleResponse)
        {
            switch (scaleResponse.Status)
            {
                case "A":
                    _zeroScaleResponse.Set();
                    break;
                case "I":
                    _scaleResponseException = ScaleResponseException.ZeroSettingNotPerformed;
                    break;
                case "+":
                    ThrowException(new ScaleException(string.Format("Upper limit of zero setting range exceeded - {0} {1}",
                        scaleResponse.Id, scaleResponse.Status)));
                    break;
                case "-":
                    ThrowException(new ScaleException(string.Format("Lower limit of zero setting range exceeded - {0} {1}",
                        scaleResponse.Id, scaleResponse.Status)));
                    break;
                default:
                    ThrowException(new ScaleException(string.Format("Invalid Status Response for Zero - {0} {1}",
                        scaleResponse.Id, scaleResponse.Status)));
                    break;
            }
        }

        private void ProcessDisplayWeightResponse(ScaleResponse scaleResponse)
        {
            switch (scaleResponse.Status)
            {
                case "I":
                    break;
                case "A":
                    {
                        _displayWeightResponse.Set();
                    }
                    break;
                default:
                    ThrowException(new ScaleException(string.Format("Invalid Status Response for Dispaly Weight - {0} {1}",
                        scaleResponse.Id, scaleResponse.Status)));
                    break;
            }
        }

        private void ProcessSecondayBalanceDispalyResponse(ScaleResponse scaleResponse)
        {
            if (scaleResponse.Status != "A" && scaleResponse.Status != "I")
            {
                ThrowException(new ScaleException(string.Format("An error occured setting the secondary message - {0} {1}",
                        scaleResponse.Id, scaleResponse.Status)));
            }
        }

        private void ProcessBalanceDisplayResponse(ScaleResponse scaleResponse)
        {
            switch (scaleResponse.Status)
            {
                case "I":
                    break;
                case "A":
                    {
                        _primaryMessageResponse.Set();
                    }
                    break;
                case "R":
                    ThrowException(new ScaleException(string.Format("The end of the text appears in the balance display, the start is cut off - {0} {1}",
                        scaleResponse.Id, scaleResponse.Status)));
                    break;
                case "L":
                    ThrowException(new ScaleException(string.Format("Display Command understood, parameter wrong or balance with no display - {0} {1}",
                        scaleResponse.Id, scaleResponse.Status)));
                    break;
                default:
                    ThrowException(new ScaleException(string.Format("Invalid Status Response for Display - {0} {1}",
                        scaleResponse.Id, scaleResponse.Status)));
                    break;
            }
        }

        private void ProcessTareWeightValueResponse(ScaleResponse scaleResponse)
        {
            switch (scaleResponse.Status)
            {
                case "I":
                    break;
                case "A":
                    {
                        _ingredientWeightResponse.Set();
                    }
                    break;
                case "L":
                    ThrowException(new ScaleException(string.Format("Set Tare Weight Command understood, parameter wrong - {0} {1}",
                        scaleResponse.Id, scaleResponse.Status)));
                    break;
                default:
                    ThrowException(new ScaleException(string.Format("Invalid Status Response for Set Tare Weight - {0} {1}",
                        scaleResponse.Id, scaleResponse.Status)));
                    break;
            }
        }

        private void ProcessTareResponse(ScaleResponse scaleResponse)
        {
            switch (scaleResponse.Status)
            {
                case "I":
                    break;
                // Checked before the weight is stored. When there is no context, a unit other than
                // "g" throws here, so the event is never set and Tare times out. When a context
                // exists, the exception is only posted, and the tare is still stored.
                case "S":
                    {   // Only work properly on gram scales
                        VerifyUnitIsInGrams(scaleResponse);

                        // Current weight is tared currently displayed weight.  Save to offset IngrW/DisplayIngredient.
                        decimal tareWeight;
                        // A failed parse leaves tareWeight at 0, so an unreadable value is stored
                        // as a zero tare.
                        decimal.TryParse(scaleResponse.Data, NumberStyles.Float, CultureInfo.GetCultureInfo("en-US"),
                                         out tareWeight);
                        _lastTareWeight = tareWeight;
                        _tareResponse.Set();
                    }
                    break;
                case "+":
                    ThrowException(new ScaleException(string.Format("Upper limit of taring range exceeded - {0} {1}",
                        scaleResponse.Id, scaleResponse.Status)));
                    break;
                case "-":
                    ThrowException(new ScaleException(string.Format("Lower limit of taring range exceeded - {0} {1}",
                        scaleResponse.Id, scaleResponse.Status)));
                    break;
                default:
                    ThrowException(new ScaleException(string.Format("Invalid Status Response for Tare - {0} {1}",
                        scaleResponse.Id, scaleResponse.Status)));
                    break;
            }
        }

        /// <summary>
        /// Handles both replies to S and the continuous stream started by SIR. Only stable readings
        /// update the weight fields, and only while GetStableWeight waits do they release it.
        /// </summary>
        private void ProcessStableWeightResponse(ScaleResponse scaleResponse)
        {
            // Fired before the status check, so listeners see every reading, dynamic or not, as
            // raw reply data in the sender argument.
            FireDisplayWeightChanged(scaleResponse.Data);

            switch (scaleResponse.Status)
            {
                case "D":           //Dynamic
                case "I":           //Indeterminate 
                    break;
                case "S":           //Stable
                    {
                        decimal currentWeight;
                        _unitsOfMeasurement = scaleResponse.Unit;
                        decimal.TryParse(scaleResponse.Data, NumberStyles.Float,
                                         CultureInfo.GetCultureInfo("en-US"),
                                         out currentWeight);
                        _lastStableWeight = currentWeight;
                        _logHelper.WriteLog("Received Stable Weight...", Category.General);
                        _logHelper.WriteLog(string.Format("LastStableWeight: {0} g", _lastStableWeight), _logCategories);

                        // Example with _targetWeight 250: a stable reading of -240 becomes the
                        // last valid weight and -260 does not. With the initial target of 0, only
                        // readings of 0 or more qualify.
                        if (currentWeight >= (-1 * _targetWeight))
                        {
                            _lastValidStableWeight = currentWeight;
                        }
                        _logHelper.WriteLog(string.Format("LastValidStableWeight: {0} g", _lastValidStableWeight), _logCategories);

                        // Outside GetStableWeight this leaves the event unset. The stream from
                        // MonitorStableWeight therefore cannot pre-signal a later wait.
                        if (_gettingStableWeight)
                        {
                            _stableWeightResponse.Set();
                        }
                    }
                    break;
                case "+":
                    {
                        ThrowException(new ScaleException(string.Format("Balance in overload range - {0} {1}",
                        scaleResponse.Id, scaleResponse.Status)));
                    }
                    break;                 
                case "-":
                    {
                        // The status is recorded and the waiter released before the exception is
                        // raised, because without a context ThrowException throws here and code
                        // after it would not run.
                        _scaleResponseException = ScaleResponseException.BalanceInUnderloadRange;
                        if(_gettingStableWeight)
                        {
                            _stableWeightResponse.Set();
                        }                        
                        ThrowException(new ScaleException(string.Format("Balance in underload range - {0} {1}", 
                            scaleResponse.Id, scaleResponse.Status)));
                        
                    }
                    break;
                default:
                    ThrowException(new ScaleException(string.Format("Invalid Status Response for Stable Weight - {0} {1}",
                        scaleResponse.Id, scaleResponse.Status)));
                    break;
            }
        }

        /// <summary>
        /// Passes the reading text as the sender argument, not this controller, so handlers must
        /// read the value from sender.
        /// </summary>
        private void FireDisplayWeightChanged(string data)
        {
            if (_displayWeightChanged != null)
            {
                _displayWeightChanged(data, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Reports ScaleNotInGramsException through ThrowException for any unit other than exactly
        /// "g".
        /// </summary>
        private void VerifyUnitIsInGrams(ScaleResponse scaleResponse)
        {
            if (scaleResponse.Unit != "g")
            {
                ThrowException(new ScaleNotInGramsException());
            }
        }

        // Example: "I2 A \"-7500\" g"
        // Example: "A \"-7500\"" (TA)
        // Expample: "I2 A" (PSL303 Ver 10.18 returns this for K commands - no data)
        protected struct ScaleResponse
        {
            /// <summary>
            /// Fields are filled by position from ParseResponse: Id, then Status, Data with quotes
            /// removed, and Unit. Missing positions stay null.
            /// </summary>
            public string Id;
            public string Status;
            public string Data;
            public string Unit;
        }
        /// <summary>
        /// Splits on runs of spaces that lie outside double quotes, so "S S \"12.5\" g" gives
        /// [S][S]["12.5"][g]. The quotes are then stripped from Data.
        /// </summary>
        private static ScaleResponse ParseResponse(string response)
        {
            var scaleResponse = new ScaleResponse();

            // "Old" code caused troubles for case such as:       
            // Status Example: "I2 A XPE205 12.01                  "               
            //                 [I2][A][XPE205][12.01]        
           
            var array = Regex.Split(response, "(?<!(\"[^\"]*| ))[ ]+(?=((?<!\"[^\"]*)[^\"]*\"|[^\"]*$|[^ ]+))",
                RegexOptions.ExplicitCapture);

            // More than four parts leave every field null. The dispatcher then treats Id null as
            // unknown and throws.
            if (array.Length >= 1 && array.Length <= 4)
            {
                if (array.Length == 4)
                {
                    scaleResponse.Unit = array[3];
                }
                if (array.Length >= 3)
                {
                    scaleResponse.Data = array[2].Replace("\"", "");
                }
                if (array.Length >= 2)
                {
                    scaleResponse.Status = array[1];
                }
                scaleResponse.Id = array[0];
            }
            return scaleResponse;
        }

        /// <summary>
        /// Logs the error, then either posts a rethrow to the captured context, so it surfaces on
        /// that thread while this handler carries on, or throws directly on the reply thread.
        /// </summary>
        private void ThrowException(Exception e)
        {
            _logHelper.WriteLog(e.Message, SeverityLevel.Error);

            if (_context != null)
            {
                // The posted delegate runs later on the context's thread, so the exception cannot
                // be caught by the code waiting for a command.
                _context.Post(delegate { throw e; }, null);
            }
            else
            {
                throw e;
            }
        }

        /// <summary>
        /// Runs for every line the connection delivers, on the thread that raises ReceiveResponse.
        /// It parses the reply and routes it by Id to the handler for that command.
        /// </summary>
        private void _scaleConnection_ReceiveResponse(string connectionResponse)
        {
            _logHelper.WriteLog("Response: " + connectionResponse);

            ScaleResponse scaleResponse = ParseResponse(connectionResponse);

            // Reset before dispatch, so a status recorded by an earlier reply never carries over
            // into this one.
            _scaleResponseException = ScaleResponseException.None;
            switch (scaleResponse.Id)
            {
                // Error replies carry no command Id, so no wait event is set. They are thrown
                // directly on the reply thread instead of through ThrowException, and the pending
                // command times out.
                case "ES":
                    _logHelper.WriteLog("Syntax Error", SeverityLevel.Error);
                    throw new ScaleException("Syntax Error");
                case "ET":
                    _logHelper.WriteLog("Transmission Error", SeverityLevel.Error);
                    throw new ScaleException("Transmission Error");
                case "EL":
                    _logHelper.WriteLog("Logical Error", SeverityLevel.Error);
                    throw new ScaleException("Logical Error");

                case "K":
                    // Scale Key Press
                    ProcessKeyPress(scaleResponse);
                    break;
                case "T":
                    // Tare Value Set
                    ProcessTareResponse(scaleResponse);
                    break;
                case "TA":
                    // Tare Weight Value Sent
                    ProcessTareWeightValueResponse(scaleResponse);
                    break;                   
                case "D":
                    // Balance Display
                    ProcessBalanceDisplayResponse(scaleResponse);
                    break;
                case "D2":
                    // Secondary Display
                    ProcessSecondayBalanceDispalyResponse(scaleResponse);
                    break;
                case "DW":
                    // Display Weight on Scale
                    ProcessDisplayWeightResponse(scaleResponse);
                    break;
                case "S":
                    // Send Stable Weight
                    ProcessStableWeightResponse(scaleResponse);
                    break;
                case "I2":
                    // Balance Model Query
                    ProcessBalanceModelResponse(scaleResponse);
                    break;
                case "I3":
                    // Software Version Query
                    ProcessSoftwareVersionResponse(scaleResponse);
                    break;
                case "I4":
                    // Serial Number Query
                    ProcessSerialNumberResponse(scaleResponse);
                    break;
                case "Z":
                    // Zero Scale
                    ProcessZeroScaleResponse(scaleResponse);
                    break;
                case "SLM":
                   //Scale Lock
                    ProcessScaleLockResponse(scaleResponse);
                    break;
                // Any unrecognised Id is logged and thrown directly on the reply thread, again
                // without going through ThrowException.
                default:
                    _logHelper.WriteLog(string.Format("Unknown Response: {0}", scaleResponse),
                                     SeverityLevel.Error);
                    throw new ScaleException("Unknown Response");
            }
        }

        /// <summary>
        /// Loops until disposed. Each pass waits for a message, then shows a moving window over it
        /// every 300 ms until _scrollMessage is cleared. _secondaryDisplayMaxScreenSize is read on
        /// every frame.
        /// </summary>
        private void SecondaryMessageThread()
        {
            while (!_disposed)
            {
                _scrollingTextResetEvent.WaitOne();

                // Add extra space to scroll scroll end of message off the screen.
                var scrollableMessage = _messageToScroll.PadLeft(_messageToScroll.Length + 6);
                // Before this, six leading spaces are added, so the end of the text moves fully
                // off screen before it wraps. A 20-character message becomes 26 characters.
                var currentIndex = 0;

                while (_scrollMessage && !_disposed)
                {
                    string wordToDisplay;

                    // With the 26-character example and width 12, index 20 exceeds the end.
                    // endSubStringLength is 6, so the frame is characters 20 to 25 followed by
                    // characters 0 to 5.
                    if (currentIndex + _secondaryDisplayMaxScreenSize > scrollableMessage.Length)
                    {
                        var endSubStringLength = currentIndex + _secondaryDisplayMaxScreenSize - scrollableMessage.Length;

                        wordToDisplay = scrollableMessage.Substring(currentIndex, scrollableMessage.Length - currentIndex) +
                                        scrollableMessage.Substring(0, endSubStringLength);
                    }
                    else
                    {
                        wordToDisplay = scrollableMessage.Substring(currentIndex, _secondaryDisplayMaxScreenSize);
                    }
                    
                    SendSecondaryMessage(wordToDisplay);

                    Thread.Sleep(300);
                    
                    // Post-increment compares the old index, so index 26 is still shown (an empty
                    // tail plus the first 12 characters, the same as index 0) before the index
                    // resets to 0.
                    if (currentIndex++ == (scrollableMessage.Length))
                    {
                        currentIndex = 0;
                    }                    
                }
            }
        }

        #endregion
    }
}
