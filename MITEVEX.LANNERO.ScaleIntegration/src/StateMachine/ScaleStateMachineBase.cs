/*
 * Builds a hierarchical state machine for a container-filling scale on the Sanford toolkit's
 * ActiveStateMachine, and leaves the guards, the actions and the per-state entry and exit
 * behaviour to a derived class. The derived class supplies the six abstract guards and eight
 * abstract actions, may override the entry and exit hooks, and calls Initialize. Initialize
 * creates the State objects, wraps the abstract methods in toolkit delegates, wires transitions
 * keyed by EventID, nests substates under MixIngredient and PlaceContainer, and starts in Menu.
 * The main path runs Menu, PlaceContainer, MixIngredient and then Finished. Abort prompts,
 * recalculation prompts, the container overflow branch and PlaceNewContainer lead back into
 * MixIngredient or to Menu.
 */
using Sanford.StateMachineToolkit;

namespace MITEVEX.LANNERO.ScaleIntegration.StateMachine
{
    /// <summary>
    /// The class is abstract because it owns only the graph of states and transitions; every guard
    /// and action body must come from a subclass.
    /// </summary>
    public abstract class ScaleStateMachineBase : ActiveStateMachine
    {
        /// <summary>
        /// Each member is cast to int and used as the key in a state's Transitions collection.
        /// Values start at 0 and follow declaration order, so inserting a member shifts the key of
        /// every later event.
        /// </summary>
        public enum EventID
        {
            Continue = 0,
            Down,
            Up,
            StopScale,
            Abort,
            Yes,
            No,
            ContainerWillOverflow,
            MixFinished,
        }

        /// <summary>
        /// Each member's int becomes the ID of the matching State in InitializeStates. Menu is 0
        /// and the rest follow declaration order, so reordering members changes the IDs.
        /// </summary>
        public enum StateID
        {
            Menu = 0,
            PlaceContainer,
            PlaceContainerDisplay,
            PlaceContainerAbortPrompt,
            MixIngredient,
            MixIngredientDisplay,
            MixIngredientAbortPrompt,
            MixIngredientPlaceNewContainerAbortPrompt,
            MixIngredientContinuePrompt,
            MixIngredientUnderpourRecalc,
            MixIngredientOverpourRecalc,
            ContainerOverflow,
            Finished,
            DumbScaleMode,
            PlaceNewContainer,
        }

        /// <summary>
        /// There is one State object per StateID member, all created in InitializeStates. Every
        /// later initialization step reads these fields, so they stay null until that step has run.
        /// </summary>
        State stateMenu;
        State statePlaceContainer;
        State statePlaceContainerDisplay;
        State statePlaceContainerAbortPrompt;
        State stateMixIngredient;
        State stateMixIngredientDisplay;
        State stateMixIngredientAbortPrompt;
        State stateMixIngredientPlaceNewContainerAbortPrompt;
        State stateMixIngredientContinuePrompt;
        State stateMixIngredientUnderpourRecalc;
        State stateMixIngredientOverpourRecalc;
        State stateContainerOverflow;
        State stateFinished;
        State stateDumbScaleMode;
        State statePlaceNewContainer;

        /// <summary>
        /// These are toolkit delegates bound to the abstract guard methods. A Transition keeps the
        /// delegate it is constructed with, so these fields must be set before
        /// InitializeTransitions runs, or those transitions would get a null guard.
        /// </summary>
        GuardHandler guardCheckAtBottom;
        GuardHandler guardCheckAtTop;
        GuardHandler guardCheckIfFirstAndUnderpourAndPrefSet;
        GuardHandler guardCheckIfOverpourAndExceedsOverpourTolerance;
        GuardHandler guardCheckIfUnderpour;
        GuardHandler guardCheckIfActualEqualsTargetOrActualBelowOverpourTolerance;

        /// <summary>
        /// These are delegates bound to the abstract actions and added to transitions' Actions
        /// lists. Like the guards, they must exist before InitializeTransitions copies them into
        /// transitions.
        /// </summary>
        ActionHandler actionIncrementFormulaIndex;
        ActionHandler actionDecrementFormulaIndex;
        ActionHandler actionZeroScale;
        ActionHandler actionRecordMix;
        ActionHandler actionRecordPour;
        ActionHandler actionDetermineNextIngredient;
        ActionHandler actionGetStableWeight;
        ActionHandler actionPerformRecalc;

        //These are the guards that need to be defined in the derived class.
        protected abstract bool CheckAtBottom(object[] args);
        /// <summary>
        /// A guard decides whether its transition may fire for the current event; args is the
        /// argument array the toolkit passes along with that event.
        /// </summary>
        protected abstract bool CheckAtTop(object[] args);
        protected abstract bool CheckIfFirstAndUnderpourAndPrefSet(object[] args);
        protected abstract bool CheckIfOverpourAndExceedsOverpourTolerance(object[] args);
        protected abstract bool CheckIfUnderpour(object[] args);
        protected abstract bool CheckIfActualEqualsTargetOrActualBelowOverpourTolerance(object[] args);

        //These are the actions that need to be defined in the derived class.
        protected abstract void IncrementFormulaIndex(object[] args);
        /// <summary>
        /// An action runs while its transition is taken, after the guard has passed, in the order
        /// it was added to that transition's Actions list.
        /// </summary>
        protected abstract void DecrementFormulaIndex(object[] args);
        protected abstract void ZeroScale(object[] args);
        protected abstract void RecordMix(object[] args);
        protected abstract void RecordPour(object[] args);
        protected abstract void DetermineNextIngredient(object[] args);
        protected abstract void GetStableWeight(object[] args);
        protected abstract void PerformRecalc(object[] args);

        /// <summary>
        /// Builds the whole machine and then enters Menu as the starting state. It is virtual and
        /// protected, so a derived class decides when to call it, typically once its own fields are
        /// ready for the guards to read.
        /// </summary>
        protected virtual void Initialize()
        {
            // The steps are ordered because each one reads fields set by an earlier one.
            // Transitions need both the State fields and the guard and action delegates, and
            // initial substates need the State objects to exist.
            InitializeStates();
            InitializeGuards();
            InitializeActions();
            InitializeTransitions();
            InitializeRelationships();
            InitializeHistoryTypes();
            // The initial substates are set before Initialize(stateMenu), so any transition into
            // MixIngredient or PlaceContainer already knows which substate to enter.
            InitializeInitialStates();

            //Where do we start?
            Initialize(stateMenu);
        }

        /// <summary>
        /// Pairs each StateID with its Entry and Exit virtual hooks. The locals eh and xh are
        /// reused for every state, which works because each State keeps the delegates passed to its
        /// constructor.
        /// </summary>
        private void InitializeStates()
        {
            EntryHandler eh;
            ExitHandler xh;

            eh = new EntryHandler(EntryMenu);
            xh = new ExitHandler(ExitMenu);
            stateMenu = new State((int)StateID.Menu, eh, xh);

            eh = new EntryHandler(EntryPlaceContainer);
            xh = new ExitHandler(ExitPlaceContainer);
            statePlaceContainer = new State((int)StateID.PlaceContainer, eh, xh);

            eh = new EntryHandler(EntryPlaceContainerDisplay);
            xh = new ExitHandler(ExitPlaceContainerDisplay);
            statePlaceContainerDisplay = new State((int)StateID.PlaceContainerDisplay, eh, xh);

            eh = new EntryHandler(EntryPlaceContainerAbortPrompt);
            xh = new ExitHandler(ExitPlaceContainerAbortPrompt);
            statePlaceContainerAbortPrompt = new State((int)StateID.PlaceContainerAbortPrompt, eh, xh);

            eh = new EntryHandler(EntryMixIngredient);
            xh = new ExitHandler(ExitMixIngredient);
            stateMixIngredient = new State((int)StateID.MixIngredient, eh, xh);

            eh = new EntryHandler(EntryMixIngredientDisplay);
            xh = new ExitHandler(ExitMixIngredientDisplay);
            stateMixIngredientDisplay = new State((int)StateID.MixIngredientDisplay, eh, xh);

            eh = new EntryHandler(EntryMixIngredientAbortPrompt);
            xh = new ExitHandler(ExitMixIngredientAbortPrompt);
            stateMixIngredientAbortPrompt = new State((int)StateID.MixIngredientAbortPrompt, eh, xh);

            eh = new EntryHandler(EntryMixIngredientPlaceNewContainerAbortPrompt);
            xh = new ExitHandler(ExitMixIngredientPlaceNewContainerAbortPrompt);
            stateMixIngredientPlaceNewContainerAbortPrompt = new State((int)StateID.MixIngredientPlaceNewContainerAbortPrompt, eh, xh);

            eh = new EntryHandler(EntryMixIngredientContinuePrompt);
            xh = new ExitHandler(ExitMixIngredientContinuePrompt);
            stateMixIngredientContinuePrompt = new State((int)StateID.MixIngredientContinuePrompt, eh, xh);

            eh = new EntryHandler(EntryMixIngredientUnderpourRecalc);
            xh = new ExitHandler(ExitMixIngredientUnderpourRecalc);
            stateMixIngredientUnderpourRecalc = new State((int)StateID.MixIngredientUnderpourRecalc, eh, xh);

            eh = new EntryHandler(EntryMixIngredientOverpourRecalc);
            xh = new ExitHandler(ExitMixIngredientOverpourRecalc);
            stateMixIngredientOverpourRecalc = new State((int)StateID.MixIngredientOverpourRecalc, eh, xh);

            eh = new EntryHandler(EntryContainerOverflow);
            xh = new ExitHandler(ExitContainerOverflow);
            stateContainerOverflow = new State((int)StateID.ContainerOverflow, eh, xh);

            eh = new EntryHandler(EntryFinished);
            xh = new ExitHandler(ExitFinished);
            stateFinished = new State((int)StateID.Finished, eh, xh);

            eh = new EntryHandler(EntryDumbScaleMode);
            xh = new ExitHandler(ExitDumbScaleMode);
            stateDumbScaleMode = new State((int)StateID.DumbScaleMode, eh, xh);

            // PlaceNewContainer is created here like the others but stays a top-level state:
            // InitializeRelationships adds only its abort prompt to MixIngredient's substates.
            eh = new EntryHandler(EntryPlaceNewContainer);
            xh = new ExitHandler(ExitPlaceNewContainer);
            statePlaceNewContainer = new State((int)StateID.PlaceNewContainer, eh, xh);
        }

        /// <summary>
        /// Each delegate targets the abstract method, so virtual dispatch calls the derived class's
        /// override whenever the guard is evaluated.
        /// </summary>
        private void InitializeGuards()
        {
            guardCheckAtBottom = new GuardHandler(CheckAtBottom);
            guardCheckAtTop = new GuardHandler(CheckAtTop);
            guardCheckIfFirstAndUnderpourAndPrefSet = new GuardHandler(CheckIfFirstAndUnderpourAndPrefSet);
            guardCheckIfOverpourAndExceedsOverpourTolerance = new GuardHandler(CheckIfOverpourAndExceedsOverpourTolerance);
            guardCheckIfUnderpour = new GuardHandler(CheckIfUnderpour);
            guardCheckIfActualEqualsTargetOrActualBelowOverpourTolerance = new GuardHandler(CheckIfActualEqualsTargetOrActualBelowOverpourTolerance);
        }

        /// <summary>
        /// As with the guards, these delegates dispatch to the derived class's overrides when the
        /// owning transition fires.
        /// </summary>
        private void InitializeActions()
        {
            actionIncrementFormulaIndex = new ActionHandler(IncrementFormulaIndex);
            actionDecrementFormulaIndex = new ActionHandler(DecrementFormulaIndex);
            actionZeroScale = new ActionHandler(ZeroScale);
            actionRecordMix = new ActionHandler(RecordMix);
            actionRecordPour = new ActionHandler(RecordPour);
            actionDetermineNextIngredient = new ActionHandler(DetermineNextIngredient);
            actionGetStableWeight = new ActionHandler(GetStableWeight);
            actionPerformRecalc = new ActionHandler(PerformRecalc);
        }

        /// <summary>
        /// A null guard makes a transition unconditional. Where one state registers several
        /// transitions for the same event (MixIngredientDisplay on Continue), they are tried in the
        /// order added, and the first whose guard returns true is taken.
        /// </summary>
        private void InitializeTransitions()
        {
            Transition t;

            //----- ContainerOverflow EventID.Yes
            t = new Transition(null, statePlaceNewContainer);
            // Yes leaves the mixing hierarchy for the top-level PlaceNewContainer state with no
            // actions; the scale is zeroed only later, on that state's Continue.
            stateContainerOverflow.Transitions.Add((int)EventID.Yes, t);

            //----- ContainerOverflow EventID.No
            t = new Transition(null, stateMixIngredient);
            // No targets the MixIngredient superstate rather than a substate, so entry follows
            // MixIngredient's InitialState and lands in MixIngredientDisplay.
            stateContainerOverflow.Transitions.Add((int)EventID.No, t);

            //----- Finished EventID.Continue
            t = new Transition(null, stateMenu);
            stateFinished.Transitions.Add((int)EventID.Continue, t);

            //------ Menu EventID.Continue
            t = new Transition(null, statePlaceContainer);
            // This targets the PlaceContainer superstate, which, because of InitialState and no
            // history, lands in PlaceContainerDisplay.
            stateMenu.Transitions.Add((int)EventID.Continue, t);

            //------ Menu EventID.Down
            t = new Transition(guardCheckAtBottom, stateMenu);
            // Down is a self-transition on Menu that runs IncrementFormulaIndex only when
            // CheckAtBottom returns true; when it returns false, no Down transition is registered
            // on Menu that could fire instead.
            t.Actions.Add(actionIncrementFormulaIndex);
            stateMenu.Transitions.Add((int)EventID.Down, t);

            //------ Menu EventID.Up
            t = new Transition(guardCheckAtTop, stateMenu);
            // This mirrors Down: DecrementFormulaIndex runs only when CheckAtTop returns true.
            t.Actions.Add(actionDecrementFormulaIndex);
            stateMenu.Transitions.Add((int)EventID.Up, t);

            //------ Menu EventID.StopScale to DumbScale
            t = new Transition(null, stateDumbScaleMode);
            // StopScale moves to DumbScaleMode, which, like Finished/StopScale below, gets no
            // outgoing transitions in this method.
            stateMenu.Transitions.Add((int)EventID.StopScale, t);

            //------ MixIngredientAbortPrompt EventID.Yes
            t = new Transition(null, stateMenu);
            // RecordPour runs before RecordMix because actions run in list order. On the Display
            // to Abort path, GetStableWeight ran just before this prompt, while the ContinuePrompt
            // to Abort path reaches here without that action.
            t.Actions.Add(actionRecordPour); 
            t.Actions.Add(actionRecordMix);
            stateMixIngredientAbortPrompt.Transitions.Add((int)EventID.Yes, t);
            //------ MixIngredientAbortPrompt EventID.No
            t = new Transition(null, stateMixIngredientDisplay);
            // Declining the abort returns to the display with no actions, so nothing is recorded.
            stateMixIngredientAbortPrompt.Transitions.Add((int)EventID.No, t);

            //------ MixIngredientContinuePrompt EventID.Yes
            t = new Transition(null, stateMixIngredientDisplay);
            // Accepting records the current pour and then moves to the next ingredient, the same
            // two actions as an in-tolerance Continue from the display.
            t.Actions.Add(actionRecordPour); 
            t.Actions.Add(actionDetermineNextIngredient);
            stateMixIngredientContinuePrompt.Transitions.Add((int)EventID.Yes, t);
            //------ MixIngredientContinuePrompt EventID.No
            t = new Transition(null, stateMixIngredientDisplay);
            // Declining returns to the display without recording, so the same ingredient stays
            // current.
            stateMixIngredientContinuePrompt.Transitions.Add((int)EventID.No, t);
            //------ MixIngredientContinuePrompt EventID.Abort
            t = new Transition(null, stateMixIngredientAbortPrompt);
            // Abort goes straight to the abort prompt; unlike Abort from the display, no
            // GetStableWeight action runs on this transition.
            stateMixIngredientContinuePrompt.Transitions.Add((int)EventID.Abort, t);

            //MixIngredientDisplay Transitions
            //------ MixIngredientDisplay EventID.ContainerWillOverflow
            t = new Transition(null, stateContainerOverflow);
            stateMixIngredientDisplay.Transitions.Add((int)EventID.ContainerWillOverflow, t);
            //------ MixIngredientDisplay EventID.Continue
            t = new Transition(guardCheckIfFirstAndUnderpourAndPrefSet, stateMixIngredientUnderpourRecalc);
            stateMixIngredientDisplay.Transitions.Add((int)EventID.Continue, t);
            //------ MixIngredientDisplay EventID.Continue
            t = new Transition(guardCheckIfOverpourAndExceedsOverpourTolerance, stateMixIngredientOverpourRecalc);
            stateMixIngredientDisplay.Transitions.Add((int)EventID.Continue, t);
            //------ MixIngredientDisplay EventID.Continue
            t = new Transition(guardCheckIfUnderpour, stateMixIngredientContinuePrompt);
            stateMixIngredientDisplay.Transitions.Add((int)EventID.Continue, t);
            //------ MixIngredientDisplay EventID.Continue
            t = new Transition(guardCheckIfActualEqualsTargetOrActualBelowOverpourTolerance, stateMixIngredientDisplay);
            t.Actions.Add(actionRecordPour);
            t.Actions.Add(actionDetermineNextIngredient);
            stateMixIngredientDisplay.Transitions.Add((int)EventID.Continue, t);
            //------ MixIngredientDisplay EventID.Abort
            t = new Transition(null, stateMixIngredientAbortPrompt);
            // GetStableWeight runs during the transition, before EntryMixIngredientAbortPrompt is
            // called.
            t.Actions.Add(actionGetStableWeight);
            stateMixIngredientDisplay.Transitions.Add((int)EventID.Abort, t);
            //------ MixIngredientDisplay EventID.MixFinished
            t = new Transition(null, stateFinished);
            stateMixIngredientDisplay.Transitions.Add((int)EventID.MixFinished, t);

            //------ MixIngredientOverpourRecalc EventID.Yes
            t = new Transition(null, stateMixIngredientDisplay);
            // The order is PerformRecalc, then RecordPour, then DetermineNextIngredient, so the
            // recalculation has run before the pour is recorded. The No branch below runs the same
            // actions without PerformRecalc.
            t.Actions.Add(actionPerformRecalc);  t.Actions.Add(actionRecordPour);
            t.Actions.Add(actionDetermineNextIngredient);
            stateMixIngredientOverpourRecalc.Transitions.Add((int)EventID.Yes, t);
            //------ MixIngredientOverpourRecalc EventID.No
            t = new Transition(null, stateMixIngredientDisplay);
            // Rejecting the recalculation still records the pour and advances to the next
            // ingredient.
            t.Actions.Add(actionRecordPour);
            t.Actions.Add(actionDetermineNextIngredient);
            stateMixIngredientOverpourRecalc.Transitions.Add((int)EventID.No, t);

            //------ MixIngredientPlaceNewContainerAbortPrompt EventID.Yes
            t = new Transition(null, stateMenu);
            // Aborting while a new container is pending records only the mix, with no RecordPour,
            // and returns to Menu.
            t.Actions.Add(actionRecordMix);
            stateMixIngredientPlaceNewContainerAbortPrompt.Transitions.Add((int)EventID.Yes, t);
            //------ MixIngredientPlaceNewContainerAbortPrompt EventID.No
            t = new Transition(null, statePlaceNewContainer);
            // No returns to the top-level PlaceNewContainer state, which means leaving the
            // MixIngredient superstate that owns this prompt.
            stateMixIngredientPlaceNewContainerAbortPrompt.Transitions.Add((int)EventID.No, t);

            //------ MixIngredientUnderpourRecalc EventID.Yes
            t = new Transition(null, stateMixIngredientDisplay);
            // This uses the same action order as the overpour Yes branch: PerformRecalc, then
            // RecordPour, then DetermineNextIngredient.
            t.Actions.Add(actionPerformRecalc);  t.Actions.Add(actionRecordPour);
            t.Actions.Add(actionDetermineNextIngredient);
            stateMixIngredientUnderpourRecalc.Transitions.Add((int)EventID.Yes, t);
            //------ MixIngredientUnderpourRecalc EventID.No
            t = new Transition(null, stateMixIngredientContinuePrompt);
            // Declining the underpour recalc leads to the same continue prompt that
            // CheckIfUnderpour reaches directly from the display.
            stateMixIngredientUnderpourRecalc.Transitions.Add((int)EventID.No, t);

            //------ PlaceContainerAbortPrompt EventID.Yes
            t = new Transition(null, stateMenu);
            // Aborting before any ingredient is poured records the mix only and returns to Menu.
            t.Actions.Add(actionRecordMix);
            statePlaceContainerAbortPrompt.Transitions.Add((int)EventID.Yes, t);
            //------ PlaceContainerAbortPrompt EventID.No
            t = new Transition(null, statePlaceContainerDisplay);
            statePlaceContainerAbortPrompt.Transitions.Add((int)EventID.No, t);

            //------ PlaceContainerDisplay EventID.Continue
            t = new Transition(null, stateMixIngredient);
            // ZeroScale runs before MixIngredient is entered, so the first MixIngredientDisplay
            // entry happens after zeroing. The target is the superstate, and it resolves to
            // Display through InitialState.
            t.Actions.Add(actionZeroScale);
            statePlaceContainerDisplay.Transitions.Add((int)EventID.Continue, t);
            //------ PlaceContainerDisplay EventID.Abort
            t = new Transition(null, statePlaceContainerAbortPrompt);
            statePlaceContainerDisplay.Transitions.Add((int)EventID.Abort, t);

            //------ PlaceNewContainer EventID.Continue
            t = new Transition(null, stateMixIngredient);
            // This works the same way as the first container's Continue: zero the scale, then
            // re-enter MixIngredient at its display substate.
            t.Actions.Add(actionZeroScale);
            statePlaceNewContainer.Transitions.Add((int)EventID.Continue, t);
            //------ PlaceNewContainer EventID.Abort
            t = new Transition(null, stateMixIngredientPlaceNewContainerAbortPrompt);
            statePlaceNewContainer.Transitions.Add((int)EventID.Abort, t);

            //------ Finished EventID.StopScale to DumbScale
            t = new Transition(null, stateDumbScaleMode);
            // Finished and Menu are the only states given a StopScale transition into
            // DumbScaleMode.
            stateFinished.Transitions.Add((int)EventID.StopScale, t);

        }

        /// <summary>
        /// Adding substates makes MixIngredient and PlaceContainer superstates. Menu, Finished,
        /// DumbScaleMode, ContainerOverflow and PlaceNewContainer remain top-level.
        /// </summary>
        private void InitializeRelationships()
        {
            //MixIngredient Logic
            stateMixIngredient.Substates.Add(stateMixIngredientAbortPrompt);
            stateMixIngredient.Substates.Add(stateMixIngredientContinuePrompt);
            stateMixIngredient.Substates.Add(stateMixIngredientDisplay);
            stateMixIngredient.Substates.Add(stateMixIngredientOverpourRecalc);
            stateMixIngredient.Substates.Add(stateMixIngredientPlaceNewContainerAbortPrompt);
            stateMixIngredient.Substates.Add(stateMixIngredientUnderpourRecalc);

            //PlaceContainer Logic
            statePlaceContainer.Substates.Add(statePlaceContainerAbortPrompt);
            statePlaceContainer.Substates.Add(statePlaceContainerDisplay);
        }

        /// <summary>
        /// Every one of the fifteen states gets HistoryType.None, so re-entering a superstate
        /// always starts at its InitialState rather than at the last active substate.
        /// </summary>
        private void InitializeHistoryTypes()
        {
            //Container Overflow
            stateContainerOverflow.HistoryType = HistoryType.None;

            //Dumb Scale Mode
            stateDumbScaleMode.HistoryType = HistoryType.None;

            //Finished
            stateFinished.HistoryType = HistoryType.None;

            //Menu
            stateMenu.HistoryType = HistoryType.None;

            //Mix Ingredient
            stateMixIngredient.HistoryType = HistoryType.None;

            //MixIngredient Aborted
            stateMixIngredientAbortPrompt.HistoryType = HistoryType.None;

            //MixIngredient Continue
            stateMixIngredientContinuePrompt.HistoryType = HistoryType.None;

            //Mix ingredient display
            stateMixIngredientDisplay.HistoryType = HistoryType.None;

            //MixIngredient Recalc Overpour
            stateMixIngredientOverpourRecalc.HistoryType = HistoryType.None;

            //MixIngredient Place new Container
            stateMixIngredientPlaceNewContainerAbortPrompt.HistoryType = HistoryType.None;

            //MixIngredient Recalc Underpour
            stateMixIngredientUnderpourRecalc.HistoryType = HistoryType.None;

            //Place Container
            statePlaceContainer.HistoryType = HistoryType.None;

            //Place Container Aborted
            statePlaceContainerAbortPrompt.HistoryType = HistoryType.None;

            //Place Container Display
            statePlaceContainerDisplay.HistoryType = HistoryType.None;

            //Place New Container
            statePlaceNewContainer.HistoryType = HistoryType.None;
        }

        /// <summary>
        /// These choose which substate is entered when a transition targets the superstate itself.
        /// ContainerOverflow/No, PlaceContainerDisplay/Continue and PlaceNewContainer/Continue all
        /// target stateMixIngredient and land in MixIngredientDisplay, while Menu/Continue lands in
        /// PlaceContainerDisplay.
        /// </summary>
        private void InitializeInitialStates()
        {
            stateMixIngredient.InitialState = stateMixIngredientDisplay;
            statePlaceContainer.InitialState = statePlaceContainerDisplay;
        }

        // EntryActions not implemented, can be defined in derived class.
        protected virtual void EntryMenu() { }

        // EntryActions not implemented, can be defined in derived class.
        protected virtual void EntryPlaceContainer() { }

        // EntryActions not implemented, can be defined in derived class.
        protected virtual void EntryPlaceContainerDisplay() { }

        // EntryActions not implemented, can be defined in derived class.
        protected virtual void EntryPlaceContainerAbortPrompt() { }

        // EntryActions not implemented, can be defined in derived class.
        protected virtual void EntryMixIngredient() { }

        // EntryActions not implemented, can be defined in derived class.
        protected virtual void EntryMixIngredientDisplay() { }

        // EntryActions not implemented, can be defined in derived class.
        protected virtual void EntryMixIngredientAbortPrompt() { }

        // EntryActions not implemented, can be defined in derived class.
        protected virtual void EntryMixIngredientPlaceNewContainerAbortPrompt() { }

        // EntryActions not implemented, can be defined in derived class.
        protected virtual void EntryMixIngredientContinuePrompt() { }

        // EntryActions not implemented, can be defined in derived class.
        protected virtual void EntryMixIngredientUnderpourRecalc() { }

        // EntryActions not implemented, can be defined in derived class.
        protected virtual void EntryMixIngredientOverpourRecalc() { }

        // EntryActions not implemented, can be defined in derived class.
        protected virtual void EntryContainerOverflow() { }

        // EntryActions not implemented, can be defined in derived class.
        protected virtual void EntryFinished() { }

        // EntryActions not implemented, can be defined in derived class.
        protected virtual void EntryDumbScaleMode() { }

        // EntryActions not implemented, can be defined in derived class.
        protected virtual void EntryPlaceNewContainer() { }

        // ExitActions not implemented, can be defined in derived class.
        protected virtual void ExitMenu() { }

        // ExitActions not implemented, can be defined in derived class.
        protected virtual void ExitPlaceContainer() { }

        // ExitActions not implemented, can be defined in derived class.
        protected virtual void ExitPlaceContainerDisplay() { }

        // ExitActions not implemented, can be defined in derived class.
        protected virtual void ExitPlaceContainerAbortPrompt() { }

        // ExitActions not implemented, can be defined in derived class.
        protected virtual void ExitMixIngredient() { }

        // ExitActions not implemented, can be defined in derived class.
        protected virtual void ExitMixIngredientDisplay() { }

        // ExitActions not implemented, can be defined in derived class.
        protected virtual void ExitMixIngredientAbortPrompt() { }

        // ExitActions not implemented, can be defined in derived class.
        protected virtual void ExitMixIngredientPlaceNewContainerAbortPrompt() { }

        // ExitActions not implemented, can be defined in derived class.
        protected virtual void ExitMixIngredientContinuePrompt() { }

        // ExitActions not implemented, can be defined in derived class.
        protected virtual void ExitMixIngredientUnderpourRecalc() { }

        // ExitActions not implemented, can be defined in derived class.
        protected virtual void ExitMixIngredientOverpourRecalc() { }

        // ExitActions not implemented, can be defined in derived class.
        protected virtual void ExitContainerOverflow() { }

        // ExitActions not implemented, can be defined in derived class.
        protected virtual void ExitFinished() { }

        // ExitActions not implemented, can be defined in derived class.
        protected virtual void ExitDumbScaleMode() { }

        // ExitActions not implemented, can be defined in derived class.
        protected virtual void ExitPlaceNewContainer() { }
    }
}
