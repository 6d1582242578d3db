/*
 * Runs one scale-mixing session for a window. Startup sets up file logging, loads scale
 * preferences, starts a thread that re-posts locally saved mix results, finds a scale controller,
 * loads the formula queue and starts a state machine. Two state machine events drive the rest:
 * CurrentMixCompleted saves each finished mix on a foreground thread (kept as XML when saving
 * fails) and may print a label, and TransitionCompleted records errors and closes the window once
 * DumbScaleMode is reached. _noScaleFound and _isHavingException decide whether EndJob tears
 * everything down itself or sends StopScale and waits for DumbScaleMode.
 */
#region - using

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using MITEVEX.LANNERO.Adapter;
using MITEVEX.LANNERO.Common;
using MITEVEX.LANNERO.Domain.Preferences;
using MITEVEX.LANNERO.Domain.Scale;
using MITEVEX.LANNERO.Logging;
using MITEVEX.LANNERO.ScaleIntegration.ScaleControllers;
using MITEVEX.LANNERO.ScaleIntegration.ScaleDetectors;
using MITEVEX.LANNERO.ScaleIntegration.StateMachine;

#endregion

namespace MITEVEX.LANNERO.ScaleIntegration.ScaleClient.ScaleManager
{
    /// <summary>
    /// Called by the view, by the state machine's event handlers and by worker threads, so
    /// _logHelper, _business and _view are used from more than one thread.
    /// </summary>
    public class ScaleManagerPresenter
    {
        /// <summary>
        /// Folder name under Data for saved results that still failed when posted again.
        /// ProcessUnpostedMixResults moves them here.
        /// </summary>
        private const string INVALID_MIXRESULTS = "InvalidMixResults";
        /// <summary>
        /// Compared with the short type name of a transition error in HandleTransitionCompleted, so
        /// it must match the exception class name exactly.
        /// </summary>
        private const string SCALE_NOT_IN_GRAMS_EXCEPTION = "ScaleNotInGramsException";
        /// <summary>
        /// Same rule as SCALE_NOT_IN_GRAMS_EXCEPTION: only an exact type-name match picks the
        /// timeout message.
        /// </summary>
        private const string SCALE_TIMEOUT_EXCEPTION = "ScaleTimeoutException";
        /// <summary>
        /// Folder name under Data, and beside the assembly, where results that could not be saved
        /// are written as XML.
        /// </summary>
        private const string UNPOSTED_MIXRESULTS = "UnpostedMixResults";
        /// <summary>
        /// Folder under Data that InitializeView hands to LogHelper as the log location.
        /// </summary>
        private const string LOG_FILES_FOLDER_NAME = "Log";

        private readonly IScaleManagerBusiness _business;
        private readonly IPrintLabelManager _printLabelManager;
        private readonly IScaleManagerView _view;
        /// <summary>
        /// Set in InitializeView. It is replaced once preferences load, so its LoggingEnabled flag
        /// follows the preferences. The methods that run after a state machine exists use it
        /// without a null check.
        /// </summary>
        private LogHelper _logHelper;
        /// <summary>
        /// Rewritten on every completed transition: true if that transition reported an error,
        /// false otherwise. EndJob reads it.
        /// </summary>
        private bool _isHavingException;
        /// <summary>
        /// Set when the scale can't be used: no controller, queue load failure, start failure, or
        /// the scale not in grams or not answering. EndJob then disposes everything directly
        /// instead of asking the state machine to stop.
        /// </summary>
        private bool _noScaleFound;
        /// <summary>
        /// Null until StartScale runs. EndJob and CheckWithStateMachineForClose treat null as "no
        /// session started" and allow a plain close.
        /// </summary>
        protected IScaleStateMachine _stateMachine;
        private ScaleSettingPreferences _scalePreferences;
        protected IScaleController _scaleController;
        /// <summary>
        /// Scratch value shared between GetConsolidatedScaleMixPourList and its List.Find predicate
        /// FindScaleMixPour, which can take no extra argument.
        /// </summary>
        private string _salesNumber;

        /// <summary>
        /// Builds the concrete business layer and label manager, then delegates to the
        /// three-argument constructor.
        /// </summary>
        public ScaleManagerPresenter(IScaleManagerView view) : this(view, new ScaleManagerBusiness(), new MITEVEX.LANNERO.Common.PrintLabelManager()) { }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Used only for testing")]
        [Common.ExcludeFromCodeCoverage("Used only for testing")]
        public ScaleManagerPresenter(IScaleManagerView view, IScaleManagerBusiness business, IPrintLabelManager printLabelManager)
        {
            // The arguments are stored as given, with no null checks.
            _view = view;
            _business = business;
            _printLabelManager = printLabelManager;
        }

        public void InitializeInitialView()
        {
            // Two status texts are set in turn before the longer InitializeView work begins.
            _view.Message = Globalization.Resources.Strings.ScaleClientResources.PleaseWaitMessage;
            _view.Message = Globalization.Resources.Strings.ScaleClientResources.ConfiguringScaleMessage;
        }

        public void InitializeView()
        {
            // Takes both ids from the view and runs the full startup.
            InitializeView(_view.MixAccountId, _view.ApplicationId);
        }

        public void InitializeView(int mixAccountId, int applicationId)
        {
            // The log path must be set first. If this fails, nothing can go to the log files, so
            // the error goes to the event log and startup stops.
            try
            {
                // GetLogFilePath creates Data/Log beside the assembly if it is missing.
                LogHelper.SetLogFilePathAndPurgeFiles(GetLogFilePath());
            }
            catch (Exception ex)
            {
                // A helper is created only when none exists yet. If a helper from an earlier call
                // exists, this exception is not logged.
                if (_logHelper == null)
                {
                    _logHelper = new LogHelper(false);
                    _logHelper.LogExceptionToEventLog(ex);
                }
                _view.ClearMessageText();
                _view.Message = Globalization.Resources.Strings.ScaleClientResources.UnableToSetLogFilesPathMessage;
                _view.Message = Globalization.Resources.Strings.ScaleClientResources.ContactCustomerSupportMessage;
                return;
            }

            try
            {
                // Preferences must load before logging is set up, because LoggingEnabled decides
                // whether the helper built below writes anything.
                _scalePreferences = _business.GetScalePreferences(mixAccountId);
            }
            catch (Exception ex)
            {
                if (_logHelper == null)
                {
                    // Temporary helper used only to record why the preferences failed. Startup
                    // stops after that.
                    _logHelper = new LogHelper(true, default(Category));
                    _logHelper.LogException(ex, "Error retreiving scale preferences");
                }
                _view.ClearMessageText();
                _view.Message = Globalization.Resources.Strings.ScaleClientResources.UnableToRetrieveScalePreferencesMessage;
                _view.Message = Globalization.Resources.Strings.ScaleClientResources.ContactCustomerSupportMessage;
                return;
            }

            // From here on _logHelper is always set, which the worker threads and event handlers
            // rely on.
            _view.ShowLogFiles = _scalePreferences.LoggingEnabled;
            _logHelper = new LogHelper(_scalePreferences.LoggingEnabled, default(Category));
            _logHelper.WriteLog("************************************************************************************", Priority.Highest);
            _logHelper.WriteLog("Scale preference enabled?: " + _scalePreferences.ScaleEnabled);
            _logHelper.WriteLog("Language: " + Thread.CurrentThread.CurrentUICulture);

            List<ScaleFormula> mixQueueDataList;

			try
			{
			    // A foreground thread that posts or moves the files in both unposted folders. It
			    // runs alongside the rest of startup and can keep the process alive until it
			    // finishes.
			    var thread = new Thread(ProcessUnpostedMixResults);
			    thread.Start();
			    // Runs while the thread above may still be moving files into InvalidMixResults, so
			    // a file moved during this startup may not be counted yet.
			    if (IsHavingInvalidMixResults())
			    {
			        _view.ShowInvalidMixResultsMenuItem = true;
			    }
			    // Throws NoScaleFoundException when detection returns null. _scaleController then
			    // stays null and the queue block below is skipped.
			    _scaleController = InitializeScaleController();
			    _logHelper.WriteLog("Found scale controller - " + _scaleController);
			}
			catch (NoScaleFoundException ex)
			{
			    // No scale is an expected case, so it is logged as plain text and sets
			    // _noScaleFound rather than logging an exception.
			    _logHelper.WriteLog(ex.ToString());
			    _view.ClearMessageText();
			    _view.Message = Globalization.Resources.Strings.ScaleClientResources.ScaleNotFoundMessage;
			    _noScaleFound = true;
			}
			catch (ScaleException ex)
			{
			    // A scale that answered badly leaves _scaleController null, so the session goes no
			    // further, but _noScaleFound stays false.
			    _logHelper.WriteLog(ex.ToString(), SeverityLevel.Error);
			    _view.ClearMessageText();
			    _view.Message = Globalization.Resources.Strings.ScaleClientResources.ErrorInScaleResponseMessage;
			}
			catch (Exception ex)
			{
			    // For any other failure the user is told to end the job.
			    _logHelper.LogException(ex);
			    _view.ClearMessageText();
			    _view.Message = Globalization.Resources.Strings.ScaleClientResources.UnknownErrorOccuredMessage;
			    _view.Message = Globalization.Resources.Strings.ScaleClientResources.PleaseEndJobMessage;
			}

			// The queue is loaded and the scale started only when detection succeeded.
			if (_scaleController != null)
			{
			    try
			    {
			        // The view's culture name is passed so the queue data comes back for that
			        // culture.
			        mixQueueDataList = _business.GetScaleQueueData(mixAccountId, applicationId, _view.Culture.ToString());
			    }
			    catch (Exception ex)
			    {
			        // From here on, failures set _noScaleFound so that EndJob disposes the
			        // controller itself.
			        _logHelper.LogException(ex, "error getting queue data");

			        _noScaleFound = true;
			        _view.ClearMessageText();
			        _view.Message = Globalization.Resources.Strings.ScaleClientResources.UnableToRetrieveMixQueueMessage;
			        _view.Message = Globalization.Resources.Strings.ScaleClientResources.ContactCustomerSupportMessage;

			        return;
			    }

			    // With an empty queue there is nothing to mix. The method returns before a state
			    // machine exists, so a later EndJob takes the plain close branch.
			    if (mixQueueDataList.Count == 0)
			    {
			        _logHelper.WriteLog("No records in queue", SeverityLevel.Error);

			        _view.ClearMessageText();
			        _view.Message = Globalization.Resources.Strings.ScaleClientResources.NoFormulasInQueueMessage;
			        _view.Message = Globalization.Resources.Strings.ScaleClientResources.RefreshScaleQueueMessage;
			        return;
			    }

			    _logHelper.WriteLog("Scale queue rows: " + mixQueueDataList.Count);

			    _logHelper.WriteLog("Starting Scale...", Priority.Low);

			    try
			    {
			        // The view gets its UI controller, wrapping the same scale controller, before
			        // the state machine is built.
			        GenericScaleUiController scaleUiController = new GenericScaleUiController(_scaleController);
			        _view.SetScaleUiController(scaleUiController);
			        // False means the grams check failed. ScaleSetToGrams has already set the
			        // message and _noScaleFound, so there is nothing more to do here.
			        if (!StartScale(scaleUiController, mixQueueDataList, _scalePreferences))
			        {
			            return;
			        }
			    }
			    catch (Exception ex)
			    {
			        // Any failure while building or starting the state machine ends the session
			        // the same way a missing scale does.
			        _logHelper.LogException(ex);

			        _noScaleFound = true;
			        _view.ClearMessageText();
			        _view.Message = Globalization.Resources.Strings.ScaleClientResources.ErrorInStartingScaleMessage;
			        _view.Message = Globalization.Resources.Strings.ScaleClientResources.ContactCustomerSupportMessage;

			        return;
			    }

			    _view.ClearMessageText();
			    // The format string takes a line break as its argument.
			    _view.Message = string.Format(Globalization.Resources.Strings.ScaleClientResources.ScaleInProgressMessage, Environment.NewLine);
			}
        }

        /// <summary>
        /// The user's End Job request. It closes at once, tears down at once, sends StopScale, or
        /// refuses while a mix is in progress, depending on the state.
        /// </summary>
        public void EndJob()
        {
            if (_logHelper != null)
            {
                // _logHelper can still be null here if InitializeView failed before creating it.
                _logHelper.WriteLog("Pressed 'End Job' button");
            }
            if (_stateMachine == null)
            {
                // No session ever started, so there is nothing to dispose or stop.
                _view.Close();

                if (_logHelper != null)
                {
                    _logHelper.WriteLog("EndJob: Success - Statemachine==null");
                }
            }
            else
            {
                // A state machine exists only after InitializeView created _logHelper, so no null
                // check is needed in this branch.
                _logHelper.WriteLog("_noScaleFound: " + _noScaleFound + "_isHavingException: " + _isHavingException);

                // When the scale was never usable or the last transition failed, the state machine
                // cannot be relied on to reach DumbScaleMode, so everything is torn down and closed
                // here.
                if (_noScaleFound || _isHavingException)
                {
                    if (_stateMachine != null)
                    {
                        _logHelper.WriteLog("Dispose statemachine");
                        _stateMachine.Dispose();
                    }

                    if (_scaleController != null)
                    {
                        // The connection is closed before the controller is disposed, the same
                        // order used in HandleTransitionCompleted.
                        _scaleController.CloseConnection();
                        _scaleController.Dispose();
                        if (_logHelper != null)
                        {
                            _logHelper.WriteLog("Scale Connection Closed");
                        }
                    }

                    _view.Close();
                    if (_logHelper != null)
                    {
                        _logHelper.WriteLog("EndJob: Success");
                    }
                }
                else
                {
                    // StopScale is sent only from Menu or Finished. The window is then
                    // closed by HandleTransitionCompleted once DumbScaleMode is reached, not here.
                    if ((_stateMachine.CurrentStateID == (int)ScaleStateMachineBase.StateID.Menu) ||
                        (_stateMachine.CurrentStateID == (int)ScaleStateMachineBase.StateID.Finished))
                    {
                        _view.ClearMessageText();
                        _view.Message = Globalization.Resources.Strings.ScaleClientResources.ClosingScaleConnectionMessage;
                        _stateMachine.Send((int)ScaleStateMachineBase.EventID.StopScale);
                    }
                    else
                    {
                        _view.ClearMessageText();
                        // Any state other than Menu or Finished is treated as a mix in progress,
                        // and the state machine is left untouched.
                        _view.Message = string.Format(Globalization.Resources.Strings.ScaleClientResources.CannotEndJobMixInProgressMessage, Environment.NewLine);

                        _logHelper.WriteLog("EndJob: UnSuccessful (Cannot end job while mix is in progress!)");
                    }
                }
            }
        }

        public string GetLogFilePath()
        {
            // Each of these three getters returns <assembly folder>/Data/<name> and creates the
            // folder if needed.
            return GetMixResultsFilePath(LOG_FILES_FOLDER_NAME);
        }

        public string GetInvalidMixResultsFilePath()
        {
            return GetMixResultsFilePath(INVALID_MIXRESULTS);
        }

        public string GetUnpostedMixResultsFilePath()
        {
            return GetMixResultsFilePath(UNPOSTED_MIXRESULTS);
        }

        /// <summary>
        /// Records whether the last transition failed, shows a message chosen by the error's type
        /// name, and on DumbScaleMode closes the connection, disposes the session and closes the
        /// window.
        /// </summary>
        private void HandleTransitionCompleted(object sender, Sanford.StateMachineToolkit.TransitionCompletedEventArgs e)
        {
            _logHelper.WriteLog($"StateMachine: Transition Completed-{((ScaleStateMachineBase.StateID) e.StateID).ToString()}");
            // A successful transition clears the flag, so a later EndJob uses the StopScale path
            // again.
            if (e.Error == null)
            {
                _isHavingException = false;
            }
            else
            {
                _isHavingException = true;

                // Matching uses GetType().Name, so a subclass of either scale exception has a
                // different name and falls to the default branch.
                switch (e.Error.GetType().Name)
                {
                    case SCALE_TIMEOUT_EXCEPTION:
                        _logHelper.LogException(e.Error, "Scale not responding");
                        _view.ClearMessageText();
                        _view.Message = Globalization.Resources.Strings.ScaleClientResources.ScaleNotRespondingMessage;
                        break;
                    case SCALE_NOT_IN_GRAMS_EXCEPTION:
                        _logHelper.LogException(e.Error, "Scale not set to grams");
                        _view.ClearMessageText();
                        _view.Message = Globalization.Resources.Strings.ScaleClientResources.ScaleNotSetToGramsMessage;
                        break;
                    default:
                        _logHelper.LogException(e.Error);
                        _view.ClearMessageText();
                        _view.Message = Globalization.Resources.Strings.ScaleClientResources.UnknownErrorOccuredMessage;
                        _view.Message = Globalization.Resources.Strings.ScaleClientResources.PleaseEndJobMessage;
                        break;
                }
            }

            if (e.StateID == (int)ScaleStateMachineBase.StateID.DumbScaleMode)
            {
                // Reaching DumbScaleMode is where a normal End Job finishes. The connection is
                // closed before the state machine and controller are disposed, and this runs even
                // when the transition reported an error.
                _logHelper.WriteLog("closing window");
                _scaleController.CloseConnection();
                _stateMachine.Dispose();
                _scaleController.Dispose();
                _logHelper.WriteLog("Scale Connection Closed");
                _view.Close();
                _logHelper.WriteLog("EndJob: Success");
            }
        }

        /// <summary>
        /// Raised by the state machine when a mix finishes. The same results object goes to the
        /// save thread and, if a label is wanted, to the print thread.
        /// </summary>
        private void HandleCurrentMixCompleted(object sender, EventArgs e)
        {
            _logHelper.WriteLog("Current Mix Completed");
            var scaleMixResults = _stateMachine.MixResult;

            var thread = new Thread(SaveMixResults);
            // Foreground threads, so the process stays alive until the save and the print finish,
            // even if the window closes.
            thread.IsBackground = false;
            thread.Start(scaleMixResults);

            // Aborted mixes get no label, even when PrintLabel is set.
            if (scaleMixResults.PrintLabel && !scaleMixResults.AbortedMix)
            {
                var printLabelThread = new Thread(PrintLabel);
                printLabelThread.IsBackground = false;
                // Sets the print thread's culture to the view's, so text built on that thread
                // (such as the translated unit name) follows the view's culture.
                Functions.SetThreadCulture(_view.Culture.ToString(), printLabelThread);
                printLabelThread.Name = "Printlabel Thread";
                printLabelThread.Start(scaleMixResults);
            }

            // Only a completed, non-aborted mix asks the view to refresh the queue.
            if (scaleMixResults.RemoveAfterSuccessfulMix && !scaleMixResults.AbortedMix)
            {
                _view.FireRefreshScaleQueueEvent();
            }
        }

        /// <summary>
        /// Runs on the thread started by HandleCurrentMixCompleted. It posts one result and writes
        /// it to disk when posting fails.
        /// </summary>
        private void SaveMixResults(object mixResultsParam)
        {
            var mixresults = (ScaleMixResults)mixResultsParam;
            SaveMixResult saveMixResult;

            try
            {
                _logHelper.WriteLog("Saving Mix results...");

                saveMixResult = _business.SaveMixResults(mixresults);
                // Any value other than these three is neither logged nor written to disk.
                switch (saveMixResult)
                {
                    case SaveMixResult.Failed:
                        _logHelper.WriteLog("Error occured while saving the mix results");
                        break;
                    case SaveMixResult.Successful:
                        _logHelper.WriteLog("Mix saved");
                        break;
                    case SaveMixResult.Duplicate:
                        _logHelper.WriteLog("Mix already saved");
                        break;
                }
            }
            catch (Exception ex)
            {
                _logHelper.LogException(ex, "Error occured while saving the mix results");
                saveMixResult = SaveMixResult.Failed;
            }
            // Only Failed is kept locally. Duplicate counts as posted, and an exception
            // from the business layer is turned into Failed so the result is still written to
            // XML.
            if (saveMixResult == SaveMixResult.Failed)
            {
                CreateMixResultsXML(mixresults);
            }

            // Checks the UnpostedMixResults folder after the write, so a file just created there
            // makes the menu item appear. This is set from the worker thread.
            if (IsHavingUnpostedMixResults())
            {
                _view.ShowUnPostedMixResultsMenuItem = true;
            }
        }

        /// <summary>
        /// Order matters: build the machine, check grams, initialize the scale, then subscribe. Any
        /// event raised before the subscriptions reach no handler here.
        /// </summary>
        private bool StartScale(IScaleController scalecontroller, List<ScaleFormula> mixQueueDataList, ScaleSettingPreferences scalePreferences)
        {
            _logHelper.WriteLog("Presenter - StartScale");

            _logHelper.WriteLog("Initializing StateMachine...");
			_stateMachine = new ScaleStateMachine(scalecontroller, mixQueueDataList, scalePreferences);

            // On false the new state machine stays in _stateMachine with no handlers attached.
            // _noScaleFound is already true, so EndJob disposes it directly.
            if (!ScaleSetToGrams())
            {
                return false;
            }
            _stateMachine.InitializeScale();
            _stateMachine.TransitionCompleted += HandleTransitionCompleted;
            _stateMachine.CurrentMixCompleted += HandleCurrentMixCompleted;
            return true;
        }

        /// <summary>
        /// True only when the state machine reports grams. A false result, a timeout or any other
        /// exception each set _noScaleFound and show their own message.
        /// </summary>
        private bool ScaleSetToGrams()
        {
            try
            {
                if (!_stateMachine.ScaleSetToGrams())
                {
                    _logHelper.WriteLog("Scale not set to grams", SeverityLevel.Error);
                    _noScaleFound = true;
                    _view.ClearMessageText();
                    _view.Message = Globalization.Resources.Strings.ScaleClientResources.ScaleNotSetToGramsMessage;
                    return false;
                }
                return true;
            }
            catch (ScaleTimeoutException ex)
            {
                // Only the exception message is logged here, not the stack trace.
                _logHelper.WriteLog(ex.Message, SeverityLevel.Error);
                _noScaleFound = true;
                _view.ClearMessageText();
                _view.Message = Globalization.Resources.Strings.ScaleClientResources.ScaleTimedOutTryingToZeroScaleMessage;
                return false;
            }
            catch (Exception ex)
            {
                _logHelper.WriteLog(ex.Message, SeverityLevel.Error);
                _noScaleFound = true;
                _view.ClearMessageText();
                _view.Message = Globalization.Resources.Strings.ScaleClientResources.ErrorWhileConfiguringScaleMessage;
                return false;
            }
        }

        /// <summary>
        /// Detection is delegated to the factory, and a null result is turned into the exception
        /// that InitializeView handles as "no scale".
        /// </summary>
        private IScaleController InitializeScaleController()
        {
            IScaleController scaleController = ScaleDetectorFactory.GetScaleController(_scalePreferences.LoggingEnabled);
            if (scaleController == null) throw new NoScaleFoundException("No scale found", null);
            return scaleController;
        }

        /// <summary>
        /// Returns &lt;assembly folder&gt;/Data/&lt;name&gt;, creating it if missing; for example,
        /// UnpostedMixResults maps to &lt;assembly folder&gt;/Data/UnpostedMixResults. It is
        /// virtual so a subclass can redirect every Data folder used here.
        /// </summary>
        protected virtual string GetMixResultsFilePath(string mixResultsXmlFolderName)
        {
            string mixResultsXmlfolderPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            mixResultsXmlfolderPath = Path.Combine(mixResultsXmlfolderPath, "Data");
            mixResultsXmlfolderPath = Path.Combine(mixResultsXmlfolderPath, mixResultsXmlFolderName);

            if (!Directory.Exists(mixResultsXmlfolderPath))
            {
                Directory.CreateDirectory(mixResultsXmlfolderPath);
                if (_logHelper != null)
                {
                    _logHelper.WriteLog("Directory Created: " + mixResultsXmlfolderPath);
                }
            }

            return mixResultsXmlfolderPath;
        }

        /// <summary>
        /// Returns &lt;assembly folder&gt;/&lt;name&gt;, without Data and without creating it.
        /// CreateMixResultsXML writes here when the Data folder is refused, and
        /// ProcessUnpostedMixResults scans it too.
        /// </summary>
        private static string GetAlternateMixResultsFilePath(string resultsXmlFolderName)
        {
            string mixResultsXmlfolderPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            return Path.Combine(mixResultsXmlfolderPath, resultsXmlFolderName);
        }

        /// <summary>
        /// Runs on the print thread. It builds the label data, publishes a PDF to a temporary path,
        /// then prints that report LabelCopies times.
        /// </summary>
        private void PrintLabel(object mixResultsParam)
        {
            var mixResults = (ScaleMixResults)mixResultsParam;
            string pdfFilePath = GetPDFFilePath();

            PrintLabelData printLabelData = GetPrintLabelData(mixResults);

            // The label manager is set up in this order before PrintLabel fills it and
            // PublishReport writes the PDF.
            _printLabelManager.SetupStyles();
            _printLabelManager.SetupDefaultSection();
            _printLabelManager.SetupReportInfo("");
            _printLabelManager.NeedCheckForUnitsTooSmall = false;
            _printLabelManager.PrintLabel(printLabelData, false, true, _view.ShowEnvironmentalInfo);
            _printLabelManager.PublishReport(pdfFilePath);
            // Zero or negative LabelCopies prints nothing, but the PDF has still been published.
            for (int i = 0; i < mixResults.MixLabel.LabelCopies; i++)
            {
                _printLabelManager.PrintReport();
                _logHelper.WriteLog("label printed " + (i + 1));
            }
        }

        /// <summary>
        /// Builds label fields from one mix. The size is the total of all pours in the mix's unit,
        /// and ingredients are merged by sales number.
        /// </summary>
        private PrintLabelData GetPrintLabelData(ScaleMixResults mixResults)
        {
            List<IngredientStruct> ingredientList = new List<IngredientStruct>();
            List<ScaleMixPour> consolidatedScaleMixPourList = new List<ScaleMixPour>();


            var targetUnit = Adapter.UnitConversionAdapter.UnitAdapter(mixResults.UnitOfMeasurement);

            // AutoMapper turns the pours into resizable items so Conversion can total them in the
            // target unit.
            var mixPours = AutoMapper.Mapper.Map<List<ScaleMixPour>, List<UnitConversion.IResizable>>(mixResults.MixPours);
            var totalQuantity = UnitConversion.Conversion.TotalQuantity(mixPours, targetUnit);

            PrintLabelData printLabelData = new PrintLabelData();
            printLabelData.FormulaType = mixResults.MixLabel.FormulaType;

            // Other uses the sales number and product name. Standard and TintOut build a composite
            // number and read the usage fields. Any other type leaves those fields unset.
            switch (mixResults.MixLabel.FormulaType)
            {
                case Common.Constants.FormulaType.Other:
                    printLabelData.FormulaNumber = mixResults.SalesNumber;
                    printLabelData.Product = mixResults.MixLabel.ProductName;
                    printLabelData.Year = string.Empty;
                    printLabelData.Manufacturer = string.Empty;
                    break;

                case Common.Constants.FormulaType.Standard:
                case Common.Constants.FormulaType.TintOut:
                    printLabelData.FormulaNumber = GetFormulaNumberForDisplay(mixResults.SalesNumber, mixResults.AlternateNumber, mixResults.MixLabel.CostSuffix);
                    // A null ScaleMixUsage gives empty color, year and manufacturer values instead
                    // of throwing.
                    printLabelData.ColorName = mixResults.MixLabel.ScaleMixUsage == null ? string.Empty : mixResults.MixLabel.ScaleMixUsage.ColorName;
                    printLabelData.Year = mixResults.MixLabel.ScaleMixUsage == null ? string.Empty : GetYear(mixResults.MixLabel.ScaleMixUsage.BeginYear, mixResults.MixLabel.ScaleMixUsage.EndYear);
                    printLabelData.Manufacturer = mixResults.MixLabel.ScaleMixUsage == null ? string.Empty : mixResults.MixLabel.ScaleMixUsage.ManufacturerID;
                    break;

                default:
                    break;
            }

            printLabelData.Code = GetCode(mixResults);
            printLabelData.QualityDescription = mixResults.MixLabel.QualityName;
            printLabelData.JobOrRONumber = mixResults.RONumber;
            // Rounds to 3 places with halves away from zero; for example, 1.0625 becomes 1.063,
            // followed by the translated unit name.
            printLabelData.Size = string.Format("{0} {1}", Math.Round(totalQuantity, 3, MidpointRounding.AwayFromZero), mixResults.DisplayUnitName.Translate());
            // The VOC values round to 2 places; for example, 3.125 becomes 3.13.
            printLabelData.Voc = Math.Round(mixResults.TotalVOCCount, 2, MidpointRounding.AwayFromZero);
            printLabelData.VocLessExempt = Math.Round(mixResults.VOCLessExemptCount, 2, MidpointRounding.AwayFromZero);
            printLabelData.CustomerName = mixResults.RepairCustomerName;
            printLabelData.BranchOrCompanyName = _scalePreferences.Name;
            // The label shows the time it was built on the print thread, not the time the mix
            // completed.
            printLabelData.MixedDate = DateTime.Now;
            printLabelData.FirstSprayableMessage = mixResults.MixLabel.AlternateReason;

            printLabelData.AlternateEffectiveDate = mixResults.MixLabel.AlternateEffectiveDate.HasValue ? mixResults.MixLabel.AlternateEffectiveDate.Value.ToShortDateString() : string.Empty;
            printLabelData.ApplicationLayer = mixResults.MixLabel.ApplicationLayerName ?? string.Empty;
            // Only TintOut labels carry the unique formula number. All other types get an empty
            // string.
            printLabelData.Ufn = mixResults.MixLabel.FormulaType == Common.Constants.FormulaType.TintOut ? mixResults.UniqueFormulaNumber : string.Empty;

            // This also leaves _salesNumber set to the last pour's sales number.
            consolidatedScaleMixPourList = GetConsolidatedScaleMixPourList(mixResults.MixPours);

            Converter<ScaleMixPour, IngredientStruct> converter = mixPour => { return ConvertToIngredientStruct(mixPour); };
            ingredientList = consolidatedScaleMixPourList.ConvertAll<IngredientStruct>(converter);
            printLabelData.IngredientList = ingredientList;
            return printLabelData;
        }

        /// <summary>
        /// Pours with the same ingredient sales number are merged into copies, keeping first-seen
        /// order. For example, A 10 g, B 5 g, A 2.5 g becomes A 12.5 g, B 5 g.
        /// </summary>
        private List<ScaleMixPour> GetConsolidatedScaleMixPourList(List<ScaleMixPour> scaleMixPourList)
        {
            List<ScaleMixPour> consolidatedScaleMixPourList = new List<ScaleMixPour>();
            ScaleMixPour referenceMixPour;

            foreach (ScaleMixPour scaleMixPour in scaleMixPourList)
            {
                // Sets the value FindScaleMixPour compares against. The if only skips assigning a
                // value that is already equal.
                if (_salesNumber != scaleMixPour.MixIngredientSalesNumber)
                {
                    _salesNumber = scaleMixPour.MixIngredientSalesNumber;
                }

                // At most one entry per sales number exists in the list, so Find returns that
                // entry or null.
                referenceMixPour = consolidatedScaleMixPourList.Find(FindScaleMixPour);
                if (null == referenceMixPour)
                {
                    // A new object is added, so adding weights later never changes the caller's
                    // pours.
                    consolidatedScaleMixPourList.Add(new ScaleMixPour { MixIngredientSalesNumber = scaleMixPour.MixIngredientSalesNumber,
                        MixIngredientColorName = scaleMixPour.MixIngredientColorName, ActualGramWeight = scaleMixPour.ActualGramWeight });
                }
                else
                {
                    // Example: A 10, B 5, A 2.5. The third pour finds the A entry and raises it to
                    // 12.5.
                    referenceMixPour.ActualGramWeight += scaleMixPour.ActualGramWeight;
                }
            }

            return consolidatedScaleMixPourList;
        }

        /// <summary>
        /// Predicate for List.Find. It matches an entry whose sales number equals the current
        /// _salesNumber.
        /// </summary>
        private bool FindScaleMixPour(ScaleMixPour referenceMixPour)
        {
            bool matchFound = false;

            if (referenceMixPour.MixIngredientSalesNumber == _salesNumber)
            {
                matchFound = true;
            }

            return matchFound;
        }

        /// <summary>
        /// Joins the parts with hyphens. For example, "123", "A", "X" gives "123-A-X", a null or
        /// empty suffix gives "123-A", and an empty alternate gives "123-".
        /// </summary>
        private static string GetFormulaNumberForDisplay(string salesNumber, string alternateNumber, string costSuffix)
        {
            string formulaNumber = string.Format("{0}-{1}", salesNumber, alternateNumber);

            if (!string.IsNullOrEmpty(costSuffix))
            {
                formulaNumber = string.Format("{0}-{1}", formulaNumber, costSuffix);
            }

            return formulaNumber;
        }

        private IngredientStruct ConvertToIngredientStruct(ScaleMixPour mixPour)
        {
            IngredientStruct ingredient;
            ingredient = new IngredientStruct();
            ingredient.Name = mixPour.MixIngredientSalesNumber;
            ingredient.ColorName = mixPour.MixIngredientColorName;
            // Both weight strings hold the same consolidated weight.
            ingredient.CumulativeWeight = mixPour.ActualGramWeight.ToString();
            ingredient.NonCumulativeWeight = mixPour.ActualGramWeight.ToString();
            ingredient.GramWeight = mixPour.ActualGramWeight;
            return ingredient;
        }

        /// <summary>
        /// For example, "2010", "2015" gives "2010-2015" and an empty end gives "2010". A null end
        /// is not equal to string.Empty, so it gives "2010-".
        /// </summary>
        private string GetYear(string beginYear, string endYear)
        {
            if (endYear != string.Empty)
            {
                return string.Format("{0}-{1}", beginYear, endYear);
            }

            return beginYear;
        }

        /// <summary>
        /// Other formulas get an empty code. Otherwise the code is the manufacturer color code, or
        /// empty when there is no usage record.
        /// </summary>
        private string GetCode(ScaleMixResults mixResults)
        {
            string code = string.Empty;
            if (mixResults.MixLabel.FormulaType == Common.Constants.FormulaType.Other)
            {
                code = string.Empty;
            }
            else if (mixResults.MixLabel.ScaleMixUsage != null)
            {
                code += mixResults.MixLabel.ScaleMixUsage.ManufacturerColorCode;
            }
            return code;
        }

        /// <summary>
        /// Writes one result to Data/UnpostedMixResults. If access is refused, it warns the user
        /// and tries &lt;assembly folder&gt;/UnpostedMixResults instead. Any other exception is
        /// only logged and no file is written.
        /// </summary>
        private void CreateMixResultsXML(ScaleMixResults mixresults)
        {
            _logHelper.WriteLog("Creating XML file...");

            try
            {
                var unpostedMixResultsFolderPath = GetMixResultsFilePath(UNPOSTED_MIXRESULTS);
                CreateMixResultsXml(unpostedMixResultsFolderPath, mixresults);
                _logHelper.WriteLog("Mix Results XML is created: " + unpostedMixResultsFolderPath);
            }
            catch (UnauthorizedAccessException ex)
            {
                _logHelper.LogException(ex);
                try
                {
                    _view.ClearMessageText();
                    _view.Message = Globalization.Resources.Strings.ScaleClientResources.UnableToSaveUnpostedMixResultsMessage;
                    _view.Message = Globalization.Resources.Strings.ScaleClientResources.ContactCustomerSupportMessage;
                    // The fallback folder is not created here. CreateMixResultsXml creates it if
                    // the write reports a missing directory.
                    var unpostedMixResultsFolderPath = GetAlternateMixResultsFilePath(UNPOSTED_MIXRESULTS);
                    CreateMixResultsXml(unpostedMixResultsFolderPath, mixresults);
                    _logHelper.WriteLog("Mix Results XML is created: " + unpostedMixResultsFolderPath);
                }
                catch (Exception exc)
                {
                    _logHelper.WriteLog(exc.ToString());
                }
            }
            catch (Exception ex)
            {
                _logHelper.WriteLog(ex.ToString());
            }
        }

        /// <summary>
        /// Serializes the result to &lt;folder&gt;/&lt;TransactionID&gt;.xml. A missing folder is
        /// created and the write retried once more through recursion. A refused write is rethrown
        /// for the caller to handle.
        /// </summary>
        private void CreateMixResultsXml(string folderPath, ScaleMixResults mixResults)
        {
            try
            {
                var mixResultsXmlPath = Path.Combine(folderPath, mixResults.TransactionID + ".xml");
                // CreateNew fails if a file with this TransactionID already exists. That
                // IOException reaches the caller's general catch, which only logs it.
                using (FileStream fileStream = new FileStream(mixResultsXmlPath, FileMode.CreateNew, FileAccess.Write))
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(mixResults.GetType());
                    xmlSerializer.Serialize(fileStream, mixResults);
                }
                _logHelper.WriteLog("Mix Results XML is created: " + mixResultsXmlPath);
            }
            catch (DirectoryNotFoundException)
            {
                _logHelper.WriteLog(string.Format("Exception: Specified Directory Not Found ({0})", folderPath));
                Directory.CreateDirectory(folderPath);
                _logHelper.WriteLog("Directory created: " + folderPath);
                CreateMixResultsXml(folderPath, mixResults);
            }
            catch (UnauthorizedAccessException ex)
            {
                _logHelper.LogException(ex);
                throw;
            }
        }

        /// <summary>
        /// For each XML file in the folder: deserialize, post again, delete on Successful or
        /// Duplicate, and otherwise try to upload the file and move it to InvalidMixResults. A
        /// missing folder is skipped.
        /// </summary>
        private void ProcessUnpostedMixResults(string unpostedMixResultsFolderPath)
        {
            _logHelper.WriteLog("ProcessUnpostedMixResults - Starting. Folder: " + unpostedMixResultsFolderPath);
            if (Directory.Exists(unpostedMixResultsFolderPath))
            {
                // One serializer is reused for every file in the folder.
                var serializer = new XmlSerializer(typeof (ScaleMixResults));
                string[] files = Directory.GetFiles(unpostedMixResultsFolderPath, "*.xml");

                foreach (var file in files)
                {
                    SaveMixResult saveMixResult;
                    ScaleMixResults unpostedMixResults;

                    try
                    {
                        using (var readFileStream = new FileStream(file, FileMode.Open, FileAccess.Read))
                        using (var xmlReader = XmlReader.Create(readFileStream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                        {
                            unpostedMixResults = (ScaleMixResults) serializer.Deserialize(xmlReader);

                            saveMixResult = _business.SaveMixResults(unpostedMixResults);

                            // Successful and Duplicate both lead to the file being deleted
                            // below. Any read, deserialize or save failure leads to the failure
                            // branch.
                            if (saveMixResult == SaveMixResult.Successful)
                            {
                                _logHelper.WriteLog("Mix Results saved. File Name:" + file);
                            }
                            else if (saveMixResult == SaveMixResult.Duplicate)
                            {
                                _logHelper.WriteLog("Mix Results already saved. File Name:" + file);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        saveMixResult = SaveMixResult.Failed;
                        _logHelper.LogException(ex);
                    }

                    try
                    {
                        // Failed here covers both a Failed result from the business layer and any
                        // exception while reading or posting.
                        if (saveMixResult == SaveMixResult.Failed)
                        {
                            // The upload result is only logged. The file is moved to
                            // InvalidMixResults whether or not the upload succeeded.
                            if (_business.UploadInvalidMixResultsFile(_view.MixAccountId, unpostedMixResultsFolderPath, Path.GetFileName(file)))
                            {
                                _logHelper.WriteLog(string.Format("File ({0}) transferred to server", file));
                            }
                            else
                            {
                                _logHelper.WriteLog(string.Format("File ({0}) failed transferring to server", file));
                            }
                            var invalidMixResultsFolderPath = GetMixResultsFilePath(INVALID_MIXRESULTS);
                            // File.Move throws if a file with the same name is already there. The
                            // catch below only logs that, and the file stays in the unposted
                            // folder for the next run.
                            MoveInvalidMixResults(invalidMixResultsFolderPath, file);
                            _logHelper.WriteLog(string.Format("File ({0}) moved to {1} folder", file, INVALID_MIXRESULTS));
                        }
                        else
                        {
                            File.Delete(file);
                            _logHelper.WriteLog("File Deleted: " + file, Priority.Low);
                        }
                    }
                    catch (Exception ex)
                    {
                        _logHelper.LogException(ex);
                    }
                }
            }
            _logHelper.WriteLog("ProcessUnpostedMixResults - Finished. Folder: " + unpostedMixResultsFolderPath);
        }

        /// <summary>
        /// Thread entry started by InitializeView. It handles the Data folder first and then the
        /// fallback folder beside the assembly.
        /// </summary>
        private void ProcessUnpostedMixResults()
        {
            ProcessUnpostedMixResults(GetMixResultsFilePath(UNPOSTED_MIXRESULTS));
            ProcessUnpostedMixResults(GetAlternateMixResultsFilePath(UNPOSTED_MIXRESULTS));
        }

        private void MoveInvalidMixResults(string ToPath, string mixResultXmlFileName)
        {
            _logHelper.WriteLog("Found invalid mix result - " + mixResultXmlFileName);
            // Keeps the file name and changes only the folder.
            File.Move(mixResultXmlFileName, Path.Combine(ToPath, Path.GetFileName(mixResultXmlFileName)));
        }

        private string GetPDFFilePath()
        {
            // GetTempFileName creates an empty temporary file and returns its name. Appending .pdf
            // gives a separate path for the published report.
            return Path.GetTempFileName() + ".pdf";
        }

        /// <summary>
        /// True when InvalidMixResults holds at least one .xml file. GetMixResultsFilePath creates
        /// the folder, so an empty folder gives false.
        /// </summary>
        private bool IsHavingInvalidMixResults()
        {
            bool hasInvalidMixResults = false;
            string invalidMixResultsXmlFolderPath = GetMixResultsFilePath(INVALID_MIXRESULTS);

            if (Directory.Exists(invalidMixResultsXmlFolderPath))
            {
                string[] files = Directory.GetFiles(invalidMixResultsXmlFolderPath, "*.xml");
                if (files.Length > 0)
                {
                    hasInvalidMixResults = true;
                }
            }
            return hasInvalidMixResults;
        }

        /// <summary>
        /// Same check as IsHavingInvalidMixResults, but for the Data/UnpostedMixResults folder
        /// only, not the fallback folder.
        /// </summary>
        private bool IsHavingUnpostedMixResults()
        {
            bool hasUnpostedMixResults = false;
            string unpostedMixResultsXmlFolderPath = GetMixResultsFilePath(UNPOSTED_MIXRESULTS);

            if (Directory.Exists(unpostedMixResultsXmlFolderPath))
            {
                string[] files = Directory.GetFiles(unpostedMixResultsXmlFolderPath, "*.xml");
                if (files.Length > 0)
                {
                    hasUnpostedMixResults = true;
                }
            }
            return hasUnpostedMixResults;
        }

        public void CheckWithStateMachineForClose()
        {
            // Closing is allowed only before a state machine exists or after it reaches
            // DumbScaleMode. Otherwise the user must go through EndJob.
            bool isStateMachineInstanceNull = _stateMachine == null;
            // Convert.ToInt32 on the enum gives the same value as the (int) casts used elsewhere.
            bool isScaleTurnedOff = !isStateMachineInstanceNull && _stateMachine.CurrentStateID == Convert.ToInt32(ScaleStateMachineBase.StateID.DumbScaleMode);
            if (isStateMachineInstanceNull || isScaleTurnedOff)
            {
                _view.CanCloseFromStateMachine(true);
            }
            else
            {
                _view.CanCloseFromStateMachine(false);
            }
        }
    }
}
