/*
 * Drives a paint-mixing scale through a queue of formulas. The user picks a formula from a menu
 * and places a container, then pours each recipe ingredient while stable scale readings decide
 * whether the pour was exact, short, over, or beyond tolerance. Key presses arrive as controller
 * events, which stored delegates turn into state machine events. The base state machine then calls
 * the Entry, Check and action overrides here. These share one cursor (formula index and ingredient
 * index), a per-ingredient pour log and a cached stable reading, so the order in which guards and
 * actions run on one event matters. Recalculation rescales a working deep copy of the formula;
 * after each mix that copy is rebuilt from the untouched original unless the formula is removed,
 * and the pour log is summarised into a results object and cleared.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using MITEVEX.LANNERO.Adapter;
using MITEVEX.LANNERO.Common;
using MITEVEX.LANNERO.Domain.Formula.Recipe;
using MITEVEX.LANNERO.Domain.Preferences;
using MITEVEX.LANNERO.Domain.Scale;
using MITEVEX.LANNERO.ScaleIntegration.ScaleControllers;
using MITEVEX.LANNERO.Logging;
using UnitConversion;
using System.Diagnostics;

namespace MITEVEX.LANNERO.ScaleIntegration.StateMachine
{
    /// <summary>
    /// Implements the hooks declared by ScaleStateMachineBase and exposes IScaleStateMachine, some
    /// members explicitly so they are reachable only through the interface.
    /// </summary>
    public class ScaleStateMachine : ScaleStateMachineBase, IScaleStateMachine
    {
        #region Private_Members

        private readonly IScaleController _scaleController;
        private readonly ScaleSettingPreferences _scalePreferences;
        /// <summary>
        /// Working copies that PerformRecalc rescales in place; each one is rebuilt from
        /// _originalFormulas by DeepCopy after its mix.
        /// </summary>
        private List<ScaleFormula> _formulas;
        private ScaleMixResults _mixResults;

        /// <summary>
        /// Index into both formula lists at once; RecordMix keeps the two lists aligned by removing
        /// from both at the same position.
        /// </summary>
        private int _formulaIndex;
        /// <summary>
        /// Position in the current recipe. A value equal to the recipe count means the mix is
        /// complete. RecordPour sets -1 after a recalculation so that DetermineNextIngredient's
        /// pre-increment restarts at 0.
        /// </summary>
        private int _ingredientIndex;
        /// <summary>
        /// _recalculatedMix is reported in the mix results and cleared by RecordMix;
        /// _recalculatedIngredient is consumed by the next RecordPour.
        /// </summary>
        private bool _recalculatedMix;
        private bool _recalculatedIngredient;
        /// <summary>
        /// Suppresses a second overflow check within the same mix; reset when the menu is shown
        /// again.
        /// </summary>
        private bool _displayedContainerOverflowPrompt;
        private ScaleInformation _scaleInformation; // ex: Model Type and Serial Number
        /// <summary>
        /// Pours for the current mix keyed by ingredient sales number, so recipe rows sharing a
        /// sales number share one list. A Count of zero is what the guards treat as the first pour
        /// of the mix; GetAllPours empties it when results are built.
        /// </summary>
        private Dictionary<string, List<ScaleMixPour>> _ingredientPours;
        /// <summary>
        /// Cached stable reading in grams, relative to the displayed amount: negative is short,
        /// positive is over, and decimal.MinValue means no reading has been taken since the last
        /// reset.
        /// </summary>
        private decimal _currentDisplayWeight;
        /// <summary>
        /// The amount last shown for the ingredient; GetStableWeight uses its negation as the
        /// lowest believable reading.
        /// </summary>
        private decimal _currentIngredientDisplayTargetWeight;
        /// <summary>
        /// Times a pour from the ingredient display until the first stable reading is taken.
        /// </summary>
        private Stopwatch _stopWatch;
        private int _currentPourDuration;
        /// <summary>
        /// The same list instance the caller passed in, so removals made by RecordMix are visible
        /// to the caller; it is never rescaled.
        /// </summary>
        private List<ScaleFormula> _originalFormulas;
        /// <summary>
        /// Delegates are kept in fields so that the identical instances can later be removed from
        /// the controller's events.
        /// </summary>
        private EventHandler _abortDelegate;
        private EventHandler _continueDelegate;
        private EventHandler _downDelegate;
        private EventHandler _noDelegate;
        private EventHandler _stopScaleDelegate;
        private EventHandler _upDelegate;
        private EventHandler _yesDelegate;
        private LogHelper _logHelper;

        #endregion

        #region Public Methods


        /// <summary>
        /// Raised at the end of RecordMix, with null event arguments, after the formula and cursors
        /// have been reset.
        /// </summary>
        public event EventHandler CurrentMixCompleted;

        /// <summary>
        /// Order matters here: GetScaleVersionInfo must run before UnlockScale, because
        /// IsScaleLockable passes the scale's software version to the controller. The formulas are
        /// deep-copied so that recalculation never alters the caller's objects.
        /// </summary>
        public ScaleStateMachine(IScaleController scaleController, List<ScaleFormula> formulas, ScaleSettingPreferences scalePreferences)
        {
            _ingredientPours = new Dictionary<string, List<ScaleMixPour>>();
            _currentDisplayWeight = decimal.MinValue;
            _currentIngredientDisplayTargetWeight = decimal.MinValue;
            _stopWatch = new Stopwatch();
            _logHelper = new LogHelper(scalePreferences.LoggingEnabled, Category.General);

            _scaleController = scaleController;
            _scalePreferences = scalePreferences;
            _originalFormulas = formulas;
            _formulas = (List<ScaleFormula>)DeepCopy(formulas);

            CreateEventDelegates();
            GetScaleVersionInfo();
            UnlockScale();
        }

        /// <summary>
        /// Null until RecordMix has run; each later mix replaces it.
        /// </summary>
        public ScaleMixResults MixResult
        {
            get { return _mixResults; }
        }

        #endregion

        #region State Machine entry/exit override methods

        /// <summary>
        /// Unwiring first drops every key subscription left from the previous state.
        /// DisplayMenuOrStopScale then wires only the menu keys, or raises StopScale when the queue
        /// is empty.
        /// </summary>
        protected override void EntryMenu()
        {
            UnwireEventsOnScaleController();
            _logHelper.WriteLog("Enter State: Menu");
            DisplayMenuOrStopScale();
        }

        /// <summary>
        /// Handlers are removed before being added, so re-entering the state does not subscribe
        /// them twice, which would deliver each key press twice.
        /// </summary>
        protected override void EntryPlaceContainer()
        {
            UnwireEventsOnScaleController();

            _scaleController.Yes += _yesDelegate;
            _scaleController.No += _noDelegate;
            _scaleController.Abort += _abortDelegate;
            _scaleController.Continue += _continueDelegate;

            _logHelper.WriteLog("Enter State: PlaceContainer");
            ClearDisplay();
        }

        protected override void EntryPlaceContainerDisplay()
        {
            _logHelper.WriteLog("Enter State: PlaceContainerDisplay");
            DisplayPlaceContainerPrompt();
        }

        protected override void EntryPlaceContainerAbortPrompt()
        {
            _logHelper.WriteLog("Enter State: PlaceContainerAbortPrompt");
            DisplayAbortPrompt();
        }

        /// <summary>
        /// Wires the same key set as EntryPlaceContainer; unwiring first also removes the menu's
        /// Up, Down and StopScale handlers.
        /// </summary>
        protected override void EntryMixIngredient()
        {
            _logHelper.WriteLog("Enter State: MixIngredient");
            UnwireEventsOnScaleController();

            _scaleController.Yes += _yesDelegate;
            _scaleController.No += _noDelegate;
            _scaleController.Abort += _abortDelegate;
            _scaleController.Continue += _continueDelegate;
        }

        protected override void EntryMixIngredientDisplay()
        {
            _logHelper.WriteLog("Enter State: MixIngredientDisplay");
            DisplayCurrentIngredient();
        }

        /// <summary>
        /// A timeout while restoring the scale is logged and swallowed, so entering this state does
        /// not throw on it.
        /// </summary>
        protected override void EntryDumbScaleMode()
        {
            _logHelper.WriteLog("Enter State: DumbScaleMode");
            try
            {
                RestoreScale();
            }
            catch (ScaleTimeoutException scaleTimeoutException)
            {
                _logHelper.LogException(scaleTimeoutException);
            }
        }

        /// <summary>
        /// The finished prompt is shown before RecordMix builds the results, resets the formula and
        /// raises CurrentMixCompleted.
        /// </summary>
        protected override void EntryFinished()
        {
            _logHelper.WriteLog("Enter State: Finished");
            ClearDisplay();
            DisplayFinishedPrompt();
            RecordMix(null);
        }

        /// <summary>
        /// Leaving Finished drops all key handlers; the next state's entry wires what it needs.
        /// </summary>
        protected override void ExitFinished()
        {
            UnwireEventsOnScaleController();
        }

        protected override void EntryMixIngredientAbortPrompt()
        {
            _logHelper.WriteLog("Enter State: MixIngredientAbortPrompt");
            DisplayAbortPrompt();
        }

        /// <summary>
        /// The prompt text comes from CheckIfBelowMininumOnUnderpourRecalc, which reads
        /// _currentDisplayWeight, so a stable reading must already be cached when this state is
        /// entered.
        /// </summary>
        protected override void EntryMixIngredientUnderpourRecalc()
        {
            _logHelper.WriteLog("Enter State: MixIngredientUnderpourRecalc");
            DisplayUnderpourWarningPrompt();
        }

        protected override void EntryMixIngredientOverpourRecalc()
        {
            _logHelper.WriteLog("Enter State: MixIngredientOverpourRecalc");
            DisplayOverpourRecalcWarningPrompt();
        }

        /// <summary>
        /// Setting the flag makes the next CheckIfOverflowContainer return false, so
        /// DisplayCurrentIngredient does not send ContainerWillOverflow again for this mix.
        /// </summary>
        protected override void EntryContainerOverflow()
        {
            _logHelper.WriteLog("Enter State: ContainerOverflow");
            DisplayContainerOverflowPrompt();
            _displayedContainerOverflowPrompt = true;
        }

        protected override void EntryPlaceNewContainer()
        {
            _logHelper.WriteLog("Enter State: PlaceNewContainer");
            ClearDisplay();
            DisplayPlaceNewContainerPrompt();
        }

        protected override void EntryMixIngredientPlaceNewContainerAbortPrompt()
        {
            _logHelper.WriteLog("Enter State: MixIngredientPlaceNewContainerAbortPrompt");
            DisplayAbortPrompt();
        }

        protected override void EntryMixIngredientContinuePrompt()
        {
            _logHelper.WriteLog("Enter State: MixIngredientContinuePrompt");
            DisplayContinueMixIngredientPrompt();
        }

        #endregion

        #region Private Display Methods

        /// <summary>
        /// Shows each queued formula's display text with the current index selected; the log line
        /// indexes the list directly, so the index must be within it.
        /// </summary>
        private void DisplayMenu()
        {
            _scaleController.DisplayPrimaryMessage("MENU");
            Converter<ScaleFormula, string> formulaToDisplayText = formula => formula.ScaleFormulaDisplay;
            List<string> formulas = _formulas.ConvertAll<string>(formulaToDisplayText);
                
             _logHelper.WriteLog("Formula Displayed: " + formulas[_formulaIndex]);
            _scaleController.DisplayMessageList(formulas, _formulaIndex);
        }

        /// <summary>
        /// Completion is checked first, because once the ingredient index equals the recipe count
        /// the weight and name lookups would index past the recipe. Overflow is checked next, and
        /// only then does the pour timer start and the ingredient get drawn.
        /// </summary>
        private void DisplayCurrentIngredient()
        {
            var formulaMixCompleted = CheckIfMixCompleted();
            if (formulaMixCompleted)
            {
                SendEventToStateMachine(EventID.MixFinished);
                return;
            }

            var formulaOverfilled = CheckIfOverflowContainer();
            if (formulaOverfilled)
            {
                SendEventToStateMachine(EventID.ContainerWillOverflow);
                return;
            }

            _stopWatch.Start();
            ClearDisplay();
            DisplayCurrentIngredientWeight();
            DisplayCurrentIngredientName();
        }

        /// <summary>
        /// Shows how much is still to pour. With no cached reading this is the target minus all
        /// recorded actual grams; for example, a 100 g target with 60 g already recorded shows
        /// 40.0. When a reading is cached, its negation is shown instead. Either value is rounded
        /// to 0.1 g away from zero.
        /// </summary>
        private void DisplayCurrentIngredientWeight()
        {
            decimal ingredientDisplayWeight = 0;
            var scaleIngredient = _formulas[_formulaIndex].MixRecipe[_ingredientIndex];

            decimal pouredWeight = 0;
            if (_ingredientPours.ContainsKey(scaleIngredient.IngredientSalesNumber))
            {
                var pours = _ingredientPours[scaleIngredient.IngredientSalesNumber];
                pours.ForEach(pour => pouredWeight += pour.ActualGramWeight);
            }

            var underOverPourAmount = scaleIngredient.TargetGramWeight - pouredWeight;

            if (_currentDisplayWeight != decimal.MinValue)
            {
                ingredientDisplayWeight = (_currentDisplayWeight * -1);
            }
            else
            {
                ingredientDisplayWeight = underOverPourAmount;
            }

            // Clearing the cache forces the next guard to take a fresh reading. The shown amount
            // is kept so GetStableWeight can reject readings below its negation.
            _currentDisplayWeight = decimal.MinValue;
            _currentIngredientDisplayTargetWeight = ingredientDisplayWeight;

            _logHelper.WriteLog(string.Format("Current ingredient display:  {0} - {1} g", scaleIngredient.IngredientSalesNumberForScaleDisplay, Math.Round(ingredientDisplayWeight, 1, MidpointRounding.AwayFromZero)));
            _scaleController.DisplayIngredientWeight(Math.Round(ingredientDisplayWeight, 1, MidpointRounding.AwayFromZero));
        }
        
        private void DisplayCurrentIngredientName()
        {
            var ingredientSalesNumberForScaleDisplay = _formulas[_formulaIndex].MixRecipe[_ingredientIndex].IngredientSalesNumberForScaleDisplay;
            _scaleController.DisplaySecondaryMessage(ingredientSalesNumberForScaleDisplay);
        }

        private void DisplayPlaceContainerPrompt()
        {
            _scaleController.DisplaySecondaryMessage("PLACE CONT.");
        }

        private void DisplayAbortPrompt()
        {
            _scaleController.DisplaySecondaryMessage("ABORT Y/N");
        }

        private void DisplayOverpourRecalcWarningPrompt()
        {
            _scaleController.DisplaySecondaryMessage("RECALC. Y/N");
        }

        private void DisplayFinishedPrompt()
        {
            _scaleController.DisplaySecondaryMessage("FINISHED");
        }

        private void DisplayContainerOverflowPrompt()
        {
            _scaleController.DisplaySecondaryMessage("*CONT. OVERFLOW - PLACE NEW CONT. Y/N");
        }

        private void DisplayPlaceNewContainerPrompt()
        {
            _scaleController.DisplaySecondaryMessage("NEW CONT.");
        }

        private void DisplayUnderpourWarningPrompt()
        {
            string message;

            if (CheckIfBelowMininumOnUnderpourRecalc())
                message = "*WARNING BELOW MINIMUM - UNDERPOUR RECALC. Y/N";
            else
                message = "*UNDERPOUR RECALC. Y/N";

            _logHelper.WriteLog(message);

            _scaleController.DisplaySecondaryMessage(message);
        }

        private void DisplayContinueMixIngredientPrompt()
        {
            _scaleController.DisplaySecondaryMessage("CONT. Y/N");
        }

        #endregion

        #region Private Check Methods

        protected bool CheckIfMixQueueEmpty()
        {
            return _formulas.Count == 0;
        }

        protected bool CheckIfMixCompleted()
        {
            return _ingredientIndex == _formulas[_formulaIndex].MixRecipe.Count;
        }

        /// <summary>
        /// Estimates the mix volume in gallons. For each ingredient it takes the recorded grams if
        /// any were poured, otherwise the target grams, and divides by that ingredient's grams per
        /// gallon. The sum is compared with the container's gallon figure (unit gallon factor times
        /// its ConversionFactor) plus 1% headroom. For example, two ingredients of 2000 g at 4000 g
        /// per gallon total 1.0 gallon, which overflows only if the container figure times 1.01 is
        /// below 1.0.
        /// </summary>
        protected bool CheckIfOverflowContainer()
        {
            if (_displayedContainerOverflowPrompt)
                return false;

            var allowToFillCount = 0.0m;
            foreach (var ingredient in _formulas[_formulaIndex].MixRecipe)
            {
                var pouredWeight = 0.0m;
                if (_ingredientPours.ContainsKey(ingredient.IngredientSalesNumber))
                {
                    var pours = _ingredientPours[ingredient.IngredientSalesNumber];
                    foreach (var pour in pours)
                    {
                        pouredWeight = pouredWeight + pour.ActualGramWeight;
                    }
                }

                if (pouredWeight > 0.0m)
                {
                    allowToFillCount = allowToFillCount + (pouredWeight / ingredient.GallonWeightInGrams);
                }
                else
                {
                    allowToFillCount = allowToFillCount + (ingredient.TargetGramWeight / ingredient.GallonWeightInGrams);
                }
            }

            return allowToFillCount > ((Conversion.GetGallonConversionFactor(UnitConversionAdapter.UnitAdapter(_formulas[_formulaIndex].Container.UnitId)) * _formulas[_formulaIndex].Container.ConversionFactor) * 1.01m);
        }

        /// <summary>
        /// True while the index is inside the list; IncrementFormulaIndex separately clamps at the
        /// last entry.
        /// </summary>
        protected override bool CheckAtBottom(object[] args)
        {
            return _formulaIndex < _formulas.Count;
        }

        /// <summary>
        /// True only when stepping up would leave the index at zero or above.
        /// </summary>
        protected override bool CheckAtTop(object[] args)
        {
            return _formulaIndex > 0;
        }

        /// <summary>
        /// These guards share one cached reading through GetStableWeight, so calling several of
        /// them for one event reads the scale once. This guard accepts a negative reading only when
        /// no pour is recorded in the mix yet and underpour recalculation is enabled.
        /// CheckIfUnderpour covers every other negative reading.
        /// </summary>
        protected override bool CheckIfFirstAndUnderpourAndPrefSet(object[] args)
        {
            GetStableWeight(args);
            bool underpour = _currentDisplayWeight < 0;
            bool firstUnderpour = (_ingredientPours.Count == 0);

            return underpour && firstUnderpour && _scalePreferences.UnderpourRecalculation;
        }

        /// <summary>
        /// An overpour exceeds tolerance when the positive reading plus the target (rounded to 0.1
        /// g) exceeds GetTolerance. For example, a 100 g target at tolerance 0.05 gives a limit of
        /// 105.0: a reading of +6 makes 106 and returns true, while +3 makes 103 and returns false.
        /// </summary>
        protected override bool CheckIfOverpourAndExceedsOverpourTolerance(object[] args)
        {
            GetStableWeight(args);
            var scaleIngredient = _formulas[_formulaIndex].MixRecipe[_ingredientIndex];
            var overpour = _currentDisplayWeight > 0;
            var bOverpourTolerance = (_currentDisplayWeight + Math.Round(scaleIngredient.TargetGramWeight, 1, MidpointRounding.AwayFromZero)) > GetTolerance();
            return overpour ? bOverpourTolerance : false;
        }

        protected override bool CheckIfUnderpour(object[] args)
        {
            GetStableWeight(args);
            var underpour = _currentDisplayWeight < 0;
            var firstUnderpour = (_ingredientPours.Count == 0);

            return underpour && (!(firstUnderpour) || (_scalePreferences.UnderpourRecalculation == false));
        }

        /// <summary>
        /// True for a reading of exactly 0, or for a positive reading within GetTolerance such as
        /// the +3 case above; negative readings are never accepted here.
        /// </summary>
        protected override bool CheckIfActualEqualsTargetOrActualBelowOverpourTolerance(object[] args)
        {
            GetStableWeight(args);
            var scaleIngredient = _formulas[_formulaIndex].MixRecipe[_ingredientIndex];
            var bZero = _currentDisplayWeight == 0;
            var bWithinTolerance = _currentDisplayWeight > 0 ? (_currentDisplayWeight + Math.Round(scaleIngredient.TargetGramWeight, 1, MidpointRounding.AwayFromZero)) <= GetTolerance() : false;
            return bZero ? true : bWithinTolerance;
        }

        #endregion

        #region Private Action Methods

        protected override void ZeroScale(object[] args)
        {
            _scaleController.Zero();
        }

        /// <summary>
        /// Appends one pour for the current ingredient. Actual grams are the remaining target
        /// (target minus recorded actual grams, rounded to 0.1 g) plus the signed reading, or 0
        /// when no reading is cached. Nominal grams are the target minus earlier nominal grams. For
        /// example, a 100 g target with no earlier pours and a reading of -40 gives 60 actual and
        /// 100 nominal. The pour ID is one more than the last entry's ID, starting at 1.
        /// </summary>
        protected override void RecordPour(object[] args)
        {
            var formula = _formulas[_formulaIndex];
            var scaleIngredient = formula.MixRecipe[_ingredientIndex];

            var currentPourID = 1;
            var currentSoftwareTimeStamp = DateTime.Now;
            var currentPourDuration = _currentPourDuration;

            decimal pouredWeight = 0;
            decimal pouredTargetWeight = 0;

            List<ScaleMixPour> existingPours;
            if (_ingredientPours.ContainsKey(scaleIngredient.IngredientSalesNumber))
            {
                existingPours = _ingredientPours[scaleIngredient.IngredientSalesNumber];
                existingPours.ForEach(pour =>
                {
                    pouredWeight += pour.ActualGramWeight;
                    pouredTargetWeight += pour.TargetGramWeight;
                }
                );
                currentPourID = existingPours[existingPours.Count - 1].PourID + 1;
            }
            else
            {
                existingPours = new List<ScaleMixPour>();
            }

            var adjustedTargetGramWeight = scaleIngredient.TargetGramWeight - pouredWeight;
            var adjustedTargetTargetGramWeight = scaleIngredient.TargetGramWeight - pouredTargetWeight;

            var adjustedCurrentDisplayWeight = 0.0m;
            if (_currentDisplayWeight != decimal.MinValue)
            {
                adjustedCurrentDisplayWeight = Math.Round(adjustedTargetGramWeight, 1, MidpointRounding.AwayFromZero) + _currentDisplayWeight;
            }

            _logHelper.WriteLog(string.Format("Actual gram weight: {0} g", adjustedCurrentDisplayWeight));

            // Gallon equivalents of the actual and nominal grams, using the ingredient's grams per
            // gallon.
            var allowToFillCount = adjustedCurrentDisplayWeight / scaleIngredient.GallonWeightInGrams;
            var allowToFillCountNominal = adjustedTargetTargetGramWeight / scaleIngredient.GallonWeightInGrams;

            if (Math.Round(adjustedTargetTargetGramWeight, 1, MidpointRounding.AwayFromZero) > 0) //added to make sure that the Adjusted Nominal Weight is > 0 -- can not add an anomoly to the list that has a value of 0
            {
                existingPours.Add(
                    new ScaleMixPour(scaleIngredient.IngredientRexNumber,
                                       scaleIngredient.IngredientSalesNumber,
                                       scaleIngredient.ColorName,
                                       scaleIngredient.IngredientQualityId,
                                       currentPourID,
                                       currentSoftwareTimeStamp,
                                       currentPourDuration,
                                       adjustedCurrentDisplayWeight,
                                       allowToFillCount,
                                       adjustedTargetTargetGramWeight,
                                       allowToFillCountNominal,
                                       scaleIngredient.UsGallonCost,
                                       scaleIngredient.CanadianGallonCost,
                                       scaleIngredient.EuGallonCost)
                    { Density = scaleIngredient.Density, UnitOfAmount = "Gm"});

                // On the first pour this stores the new list; later pours add to the list already
                // stored.
                _ingredientPours[scaleIngredient.IngredientSalesNumber] = existingPours;
                _logHelper.WriteLog(string.Format("Record pour: {0} g", adjustedCurrentDisplayWeight));
            }

            // After a recalculation, -1 lets DetermineNextIngredient restart from the first
            // ingredient of the rescaled recipe.
            if (_recalculatedIngredient)
            {
                _ingredientIndex = -1;
                _recalculatedIngredient = false;
            }

            // Resets the per-pour timer and reading so that the next ingredient starts fresh.
            _currentPourDuration = 0;
            _stopWatch.Reset();
            _currentDisplayWeight = decimal.MinValue;
        }

        /// <summary>
        /// Clamped so the index never reaches Count; at Count - 1 it stays put.
        /// </summary>
        protected override void IncrementFormulaIndex(object[] args)
        {
            _formulaIndex++;
            if (_formulaIndex == _formulas.Count)
                _formulaIndex = _formulas.Count - 1;
        }

        /// <summary>
        /// Has no clamp of its own; the index stays valid only if CheckAtTop held beforehand.
        /// </summary>
        protected override void DecrementFormulaIndex(object[] args)
        {
            _formulaIndex--;
        }

        /// <summary>
        /// The mix counts as aborted whenever the current state ID is not Finished. Results are
        /// built first, because BuildMixResults reads the current formula and empties the pour log.
        /// Then either the formula is removed from both lists at the same index (successful mix
        /// with RemoveAfterSuccessfulMix set), or its working copy is replaced by a fresh deep copy
        /// of the original, discarding recalculated targets.
        /// </summary>
        protected override void RecordMix(object[] args)
        {
            _logHelper.WriteLog("RecordMix");
            var abortedMix = (this.CurrentStateID != (int)StateID.Finished);
            _logHelper.WriteLog("abortedMix: " + abortedMix);
            _mixResults = BuildMixResults(abortedMix);

            if (!abortedMix && _formulas[_formulaIndex].RemoveAfterSuccessfulMix)
            {
                _formulas.RemoveAt(_formulaIndex);
                _originalFormulas.RemoveAt(_formulaIndex);
                _formulaIndex = 0;
            }
            else
            {
                _formulas[_formulaIndex] = (ScaleFormula)DeepCopy(_originalFormulas[_formulaIndex]);
            }

            _ingredientIndex = 0;
            _recalculatedMix = false;
            if (CurrentMixCompleted != null)
                CurrentMixCompleted(this, null);
        }

        /// <summary>
        /// Takes at most one reading per pour: while a value is cached, the call returns without
        /// touching the scale. A reading below the negated displayed amount (for example, 40 shown
        /// and -45 read) is replaced with the controller's last valid stable weight, as is an
        /// underload exception. The pour timer stops with that first reading.
        /// </summary>
        protected override void GetStableWeight(object[] args)
        {
            if (_currentDisplayWeight == decimal.MinValue)
            {
                try
                {
                    _currentDisplayWeight = _scaleController.GetStableWeight();
                    _logHelper.WriteLog(string.Format("GetStableWeight: {0} g", _currentDisplayWeight));
                    if (_currentDisplayWeight < (-1 * _currentIngredientDisplayTargetWeight))
                    {
                        _currentDisplayWeight = _scaleController.GetLastValidStableWeight();
                        _logHelper.WriteLog("last stable weight is less than target...GetLastValidStableWeight: " + _currentDisplayWeight);
                    }
                }
                catch (ScaleBalanceInUnderloadRangeException )
                {
                    _currentDisplayWeight = _scaleController.GetLastValidStableWeight();
                    _logHelper.WriteLog("Scale balance in under load range...GetLastValidStableWeight: " + _currentDisplayWeight);
                }

                _stopWatch.Stop();
                // Whole seconds of the pour, minutes included.
                _currentPourDuration = (int)_stopWatch.Elapsed.TotalSeconds;
            }
        }

        /// <summary>
        /// Moves the pre-incremented index to the next ingredient still needing a pour: one never
        /// poured, or one whose rounded recorded grams fall short of its rounded target. Completed
        /// ingredients pass through RecordPour(null), which with no cached reading adds a 0 g pour
        /// only when the nominal remainder rounds above zero. If the loop runs out, the index
        /// equals the recipe count, which CheckIfMixCompleted reports as done.
        /// </summary>
        protected override void DetermineNextIngredient(object[] args)
        {
            var currentMix = _formulas[_formulaIndex];
            while (++_ingredientIndex < currentMix.MixRecipe.Count)
            {
                var ingredient = currentMix.MixRecipe[_ingredientIndex];

                if (_ingredientPours.ContainsKey(ingredient.IngredientSalesNumber))
                {
                    decimal pouredWeight = 0;
                    var pours = _ingredientPours[ingredient.IngredientSalesNumber];
                    pours.ForEach(pour => pouredWeight += pour.ActualGramWeight);
                    if (Math.Round(pouredWeight, 1, MidpointRounding.AwayFromZero) < Math.Round(ingredient.TargetGramWeight, 1, MidpointRounding.AwayFromZero))
                        break;

                    RecordPour(null);
                }
                else
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Rescales every ingredient of the current mix by (target + reading) / target, since the
        /// recorded grams cancel out of the numerator. For example, a 100 g target with a reading
        /// of -40 gives a factor of 0.6; a reading of +10 gives 1.1. A negative factor is clamped
        /// to 0.
        /// </summary>
        protected override void PerformRecalc(object[] args)
        {
            _logHelper.WriteLog("Perform Recalculation");
            var currentMix = _formulas[_formulaIndex];
            var scaleIngredient = currentMix.MixRecipe[_ingredientIndex];

            var nominalTargetGramWeight = scaleIngredient.TargetGramWeight;

            decimal ingredientDisplayWeight = scaleIngredient.TargetGramWeight;
            decimal pouredWeight = 0;

            if (_ingredientPours.ContainsKey(scaleIngredient.IngredientSalesNumber))
            {
                var pours = _ingredientPours[scaleIngredient.IngredientSalesNumber];
                pours.ForEach(pour =>
                {
                    pouredWeight += pour.ActualGramWeight;
                    ingredientDisplayWeight -= pour.ActualGramWeight;
                }
                );
            }

            var calculatedScaleFactor = (ingredientDisplayWeight + _currentDisplayWeight + pouredWeight) / nominalTargetGramWeight;
            if(calculatedScaleFactor < 0.0m)
            {
                calculatedScaleFactor = 0.0m;
            }

            foreach (ScaleIngredient nextIngredient in currentMix.MixRecipe)
            {
                nextIngredient.TargetGramWeight *= calculatedScaleFactor;
            }

            // A cached reading of 0 makes the following RecordPour record exactly the new
            // remaining target, rounded to 0.1 g.
            _currentDisplayWeight = 0;
            _recalculatedIngredient = true;
            _recalculatedMix = true;
        }

        #endregion

        /// <summary>
        /// Calls the base Initialize, unlike the private InitializeScale, which only initialises
        /// the scale through the controller.
        /// </summary>
        void IScaleStateMachine.InitializeScale()
        {
            Initialize();
        }

        /// <summary>
        /// Returns false for any exception, timeout included, after logging its message at error
        /// level.
        /// </summary>
        bool IScaleStateMachine.ScaleSetToGrams()
        {
            try
            {
                return _scaleController.IsScaleSetToGrams(true);
            }
            catch (ScaleTimeoutException scaleTimeoutException)
            {
                _logHelper.WriteLog(scaleTimeoutException.Message, SeverityLevel.Error);
                return false;
            }
            catch (Exception ex)
            {
                _logHelper.WriteLog(ex.Message, SeverityLevel.Error);
                return false;
            }
        }

        /// <summary>
        /// Warns when an underpour recalculation would shrink another ingredient below 0.10 g. The
        /// scaling fraction is |reading / target|; for example, a 100 g target and a reading of -40
        /// give 0.4, so each target becomes 60% of itself. Any ingredient from position 1 onward
        /// whose scaled target rounds, to two places, below 0.10 trips the warning; position 0 is
        /// not checked.
        /// </summary>
        private bool CheckIfBelowMininumOnUnderpourRecalc()
        {
            var belowMinimumAfterRecalc = false;
            var currentMix = _formulas[_formulaIndex];
            var currentTargetGramWeight = currentMix.MixRecipe[_ingredientIndex].TargetGramWeight;
            var newTargetweight = currentTargetGramWeight + _currentDisplayWeight;
            var decScalingFactor = Math.Abs((newTargetweight - currentTargetGramWeight) / currentTargetGramWeight);

            for (var i = 1; i < currentMix.MixRecipe.Count; i++)
            {
                var scaledTargetGramWeight = currentMix.MixRecipe[i].TargetGramWeight - (currentMix.MixRecipe[i].TargetGramWeight * decScalingFactor);

                if (Math.Round(scaledTargetGramWeight, 2, MidpointRounding.AwayFromZero) < 0.10m)
                {
                    belowMinimumAfterRecalc = true;
                    break;
                }
            }

            return belowMinimumAfterRecalc;
        }

        private void InitializeScale()
        {
            _scaleController.InitializeScale();
        }

        /// <summary>
        /// An empty queue raises StopScale instead of drawing the menu. Otherwise the overflow flag
        /// is reset for the next mix and the menu keys are wired; EntryMenu has already removed any
        /// earlier handlers.
        /// </summary>
        private void DisplayMenuOrStopScale()
        {
            var mixQueueEmpty = CheckIfMixQueueEmpty();
            if (mixQueueEmpty)
            {
                SendEventToStateMachine(EventID.StopScale);
                return;
            }

            InitializeScale();
            DisplayMenu();
            _displayedContainerOverflowPrompt = false;

            _scaleController.Up += _upDelegate;
            _scaleController.Down += _downDelegate;
            _scaleController.StopScale += _stopScaleDelegate;
            _scaleController.Continue += _continueDelegate;
        }

        private void ClearDisplay()
        {
            _scaleController.ClearDisplay();
        }

        private void RestoreScale()
        {
            _scaleController.RestoreScale();
        }

        #region Methods to support RecordMix

        /// <summary>
        /// Environmental totals are computed from the pour log before GetAllPours empties it;
        /// reversing the order would pass them an empty log. The gram and gallon totals are sums
        /// over the flattened pours.
        /// </summary>
        private ScaleMixResults BuildMixResults(bool abortedMix)
        {
            var createDate = DateTime.Now;
            var mixID = Guid.NewGuid().ToString();

            var formula = _formulas[_formulaIndex];
            var environmentalInfo = new ScaleEnvironmentalInfo(formula.MixRecipe, _ingredientPours);

            var totalLead = environmentalInfo.CalculateTotalLead();
            var totalVocCount = environmentalInfo.CalculateTotalVocCount();
            var cadmiumCount = environmentalInfo.CalculateCadmiumCount();
            var chromateCount = environmentalInfo.CalculateChromateCount();
            var nonvolatileVolumeCount = environmentalInfo.CalculateNonvolatileVolumeCount();
            var nonvolatileMaterialCount = environmentalInfo.CalculateNonvolatileMaterialCount();
            var vocLessExemptCount = environmentalInfo.CalculateVocLessExemptCount();
            var vocVolumeLessExempt = environmentalInfo.CalculateVocVolumeLessExempt();
            var vhapsCoating = environmentalInfo.CalculateVhapsCoating();
            var vhapsSolids = environmentalInfo.CalculateVhapsSolids();

            List<ScaleMixPour> pours = GetAllPours();
            var formulaGramWeight = GetFormulaGramWeight(pours);
            var formulaGallonWeight = GetFormulaGallonWeight(pours);

            var scaleMixResult = new ScaleMixResults(formula.MixAccountID,
                                                     formula.MixQueueID,
                                                     mixID,
                                                     _scaleInformation.ModelNumber,
                                                     _scaleInformation.SerialNumber,
                                                     _scaleInformation.SoftwareVersion,
                                                     formula.PaintLabelID,
                                                     formula.SalesNumber,
                                                     formula.AlternateNumber,
                                                     formula.RexNumber,
                                                     formula.BrandID,
                                                     formula.QualityID,
                                                     formula.ProductType,
                                                     formula.CategoryCode,
                                                     formula.RatioID,
                                                     formulaGallonWeight,
                                                     formulaGramWeight,
                                                     formula.UnitOfMeasure,
                                                     createDate,
                                                     abortedMix,
                                                     _recalculatedMix,
                                                     formula.RemoveAfterSuccessfulMix,
                                                     formula.PrintLabel,
                                                     formula.MfgDescription,
                                                     formula.MfgColorCode,
                                                     formula.MfgModel,
                                                     formula.VinCode,
                                                     formula.VehiclePartID,
                                                     formula.VocSprayBoothID,
                                                     formula.VocVehicleCategoryID,
                                                     formula.VocProductCategoryID,
                                                     formula.RefinishHours,
                                                     formula.RefinishHourSwMultiplier,
                                                     formula.RefinishHourUserMultiplier,
                                                     formula.RONumber,
                                                     formula.RepairCustomerName,
                                                     formula.LabelMessage1,
                                                     formula.LabelMessage2,
                                                     formula.LabelMessage3,
                                                     formula.LabelMessage4,
                                                     formula.LabelMessage5,
                                                     formula.LabelMessage6,
                                                     totalLead,
                                                     totalVocCount,
                                                     cadmiumCount,
                                                     chromateCount,
                                                     nonvolatileVolumeCount,
                                                     nonvolatileMaterialCount,
                                                     vocLessExemptCount,
                                                     vocVolumeLessExempt,
                                                     vhapsCoating,
                                                     vhapsSolids,
                                                     pours,
                                                     formula.MixLabel,
                                                     formula.UniqueFormulaNumber,
                                                     formula.IsCustomManufacturer, formula.SpectralID)
                                                     { DisplayUnitName = formula.DisplayUnitName };

            return scaleMixResult;
        }

        private static decimal GetFormulaGramWeight(List<ScaleMixPour> pours)
        {
            var totalFormulaWeight = 0.0m;
            pours.ForEach(pour =>
            {
                totalFormulaWeight += pour.ActualGramWeight;
            }
            );
            return totalFormulaWeight;
        }

        /// <summary>
        /// Sums each pour's ActualGallons, so the result is a volume despite the method's name.
        /// </summary>
        private static decimal GetFormulaGallonWeight(List<ScaleMixPour> pours)
        {
            var totalFormulaWeight = 0.0m;
            pours.ForEach(pour =>
            {
                totalFormulaWeight += pour.ActualGallons;
            }
            );
            return totalFormulaWeight;
        }

        /// <summary>
        /// Flattens the per-ingredient lists in dictionary enumeration order and clears the log, so
        /// the next mix starts with no pours and the first-pour guards apply again.
        /// </summary>
        private List<ScaleMixPour> GetAllPours()
        {
            var pours = new List<ScaleMixPour>();
            if (_ingredientPours.Count > 0)
            {
                foreach (var ingredientPour in _ingredientPours)
                {
                    pours.AddRange(ingredientPour.Value);
                }
                _ingredientPours.Clear();
            }
            return pours;
        }

        #endregion
        
        /// <summary>
        /// Removes every key handler this class may have added; removing one that is not subscribed
        /// has no effect on a standard event.
        /// </summary>
        private void UnwireEventsOnScaleController()
        {
            _scaleController.Abort -= _abortDelegate;
            _scaleController.Continue -= _continueDelegate;
            _scaleController.StopScale -= _stopScaleDelegate;
            _scaleController.Yes -= _yesDelegate;
            _scaleController.Up -= _upDelegate;
            _scaleController.No -= _noDelegate;
            _scaleController.Down -= _downDelegate;
        }

        /// <summary>
        /// Each delegate forwards its key as the matching EventID. They are built once so that the
        /// same instances can be both subscribed and removed.
        /// </summary>
        private void CreateEventDelegates()
        {
            _abortDelegate = delegate { SendEventToStateMachine(EventID.Abort); };
            _continueDelegate = delegate { SendEventToStateMachine(EventID.Continue); };
            _downDelegate = delegate { SendEventToStateMachine(EventID.Down); };
            _noDelegate = delegate { SendEventToStateMachine(EventID.No); };
            _stopScaleDelegate = delegate { SendEventToStateMachine(EventID.StopScale); };
            _upDelegate = delegate { SendEventToStateMachine(EventID.Up); };
            _yesDelegate = delegate { SendEventToStateMachine(EventID.Yes); };
        }

        /// <summary>
        /// Every event is logged as a key press, including internal ones such as MixFinished.
        /// StopScale is sent without data; any other event carries the ID of the current state's
        /// superstate, or of the current state when it has none.
        /// </summary>
        private void SendEventToStateMachine(EventID eventID)
        {
            _logHelper.WriteLog(string.Format("Pressed '{0}' Key", eventID));
            object data = null;

            if (eventID == EventID.StopScale)
            {
                Send((int)eventID);
                return;
            }

            data = currentState.Superstate != null ? currentState.Superstate.ID : currentState.ID;
            Send((int)eventID, data);
        }

        /// <summary>
        /// Locks the scale when lockdown is enabled; a timeout there is ignored so that
        /// base.Dispose still runs.
        /// </summary>
        public override void Dispose()
        {
            try
            {
                LockScale();
            }
            catch (ScaleTimeoutException)
            {
                // The controller has logged the timeout; the state machine is disposed all the same.
            }
            base.Dispose();
        }

        #region Private methods for testing

        /// <summary>
        /// Round-trips the object through BinaryFormatter in memory to get an independent object
        /// graph; every type reached must be serializable.
        /// </summary>
        private object DeepCopy(object objectToCopy)
        {
            var formatter = new BinaryFormatter();
            var stream = new MemoryStream();
            formatter.Serialize(stream, objectToCopy);
            stream.Position = 0;
            return formatter.Deserialize(stream);
        }

        /// <summary>
        /// The target plus the overpour tolerance taken as a fraction of it, rounded to 0.1 g; for
        /// example, 100 g at 0.05 gives 105.0.
        /// </summary>
        private decimal GetTolerance()
        {
            var scaleIngredient = _formulas[_formulaIndex].MixRecipe[_ingredientIndex]; 
            var overpourTolerance = (decimal)_scalePreferences.OverpourTolerance;
            return Math.Round((scaleIngredient.TargetGramWeight) + (scaleIngredient.TargetGramWeight * overpourTolerance), 1, MidpointRounding.AwayFromZero);
        }

        #endregion

        
        /// <summary>
        /// Locking requires both the lockdown preference and a controller that reports itself
        /// lockable.
        /// </summary>
        private void LockScale()
        {     
            if (!_scalePreferences.ScaleLockDownModeEnabled || !IsScaleLockable())
                return;

            ((IScaleLockable)_scaleController).Lock();
        }

        /// <summary>
        /// Does not test the preference directly; IsScaleLockable hands the preference to the
        /// controller.
        /// </summary>
        private void UnlockScale()
        {
            if (!IsScaleLockable())
                return;

            ((IScaleLockable)_scaleController).Unlock();
        }

        /// <summary>
        /// A controller that does not implement IScaleLockable is never lockable; otherwise the
        /// controller decides from the preference and the scale's software version.
        /// </summary>
        private bool IsScaleLockable()
        {
            if (!(_scaleController is IScaleLockable))
                return false;
            return ((IScaleLockable)_scaleController).IsScaleLockable(_scalePreferences.ScaleLockDownModeEnabled, _scaleInformation.SoftwareVersion);
        }

        /// <summary>
        /// Asks the controller only while no model number is known.
        /// </summary>
        private void GetScaleVersionInfo()
        {
            if (string.IsNullOrEmpty(_scaleInformation.ModelNumber))
            {
                _scaleInformation = _scaleController.GetScaleInfo();
            }
        }

        /// <summary>
        /// Forwards interface subscriptions to the base TransitionCompleted event.
        /// </summary>
        event Sanford.StateMachineToolkit.TransitionCompletedEventHandler IScaleStateMachine.TransitionCompleted
        {
            add
            {
                TransitionCompleted += value;
            }

            remove
            {
                TransitionCompleted -= value;
            }
        }

        int IScaleStateMachine.CurrentStateID
        {
            get
            {
                return CurrentStateID;
            }
        }
    }
}
