// Stand-in for Sanford.StateMachineToolkit (not served on NuGet): the non-generic, int-id active
// state machine that 013's ScaleStateMachineBase derives from. Only the members 013 and 014 call.
// Events run one at a time on the machine's own thread; TransitionCompleted is posted to the
// SynchronizationContext of the thread that created the machine (raised on the machine's thread
// when there is none). CurrentStateID is the target before entry handlers run, and an exception
// from a guard, exit, action or entry handler reaches TransitionCompleted as thrown.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Sanford.StateMachineToolkit
{
    public delegate bool GuardHandler(object[] args);

    public delegate void ActionHandler(object[] args);

    public delegate void EntryHandler();

    public delegate void ExitHandler();

    public delegate void TransitionCompletedEventHandler(object sender, TransitionCompletedEventArgs e);

    public class TransitionCompletedEventArgs : EventArgs
    {
        public TransitionCompletedEventArgs(int stateID, Exception error)
        {
            StateID = stateID;
            Error = error;
        }

        public int StateID { get; private set; }

        public Exception Error { get; private set; }
    }

    /// <summary>
    /// With None, entering a state with substates always starts at its InitialState.
    /// </summary>
    public enum HistoryType
    {
        None
    }

    public class Transition
    {
        public Transition(GuardHandler guard, State target)
        {
            Guard = guard;
            Target = target;
            Actions = new List<ActionHandler>();
        }

        public GuardHandler Guard { get; private set; }

        public State Target { get; private set; }

        public List<ActionHandler> Actions { get; private set; }
    }

    /// <summary>
    /// Several transitions may share one event; they are tried in the order added.
    /// </summary>
    public class TransitionCollection
    {
        private readonly Dictionary<int, List<Transition>> _transitions = new Dictionary<int, List<Transition>>();

        public void Add(int eventID, Transition transition)
        {
            List<Transition> list;
            if (!_transitions.TryGetValue(eventID, out list))
            {
                list = new List<Transition>();
                _transitions.Add(eventID, list);
            }
            list.Add(transition);
        }

        internal IEnumerable<Transition> For(int eventID)
        {
            List<Transition> list;
            return _transitions.TryGetValue(eventID, out list) ? list : new List<Transition>();
        }
    }

    public class SubstateCollection
    {
        private readonly State _owner;

        internal SubstateCollection(State owner)
        {
            _owner = owner;
        }

        public void Add(State substate)
        {
            substate.Superstate = _owner;
        }
    }

    public class State
    {
        private readonly EntryHandler _entryHandler;
        private readonly ExitHandler _exitHandler;

        public State(int id, EntryHandler entryHandler, ExitHandler exitHandler)
        {
            ID = id;
            _entryHandler = entryHandler;
            _exitHandler = exitHandler;
            Transitions = new TransitionCollection();
            Substates = new SubstateCollection(this);
        }

        public int ID { get; private set; }

        public State Superstate { get; internal set; }

        public State InitialState { get; set; }

        public HistoryType HistoryType { get; set; }

        public TransitionCollection Transitions { get; private set; }

        public SubstateCollection Substates { get; private set; }

        internal void Enter()
        {
            if (_entryHandler != null)
                _entryHandler();
        }

        internal void Exit()
        {
            if (_exitHandler != null)
                _exitHandler();
        }

        internal bool IsAncestorOf(State state)
        {
            for (var s = state.Superstate; s != null; s = s.Superstate)
                if (s == this)
                    return true;
            return false;
        }

        internal State Leaf()
        {
            var s = this;
            while (s.InitialState != null)
                s = s.InitialState;
            return s;
        }
    }

    public abstract class ActiveStateMachine : IDisposable
    {
        protected volatile State currentState;

        private readonly Queue<Action> _queue = new Queue<Action>();
        private readonly SynchronizationContext _context;
        private bool _disposed;

        public event TransitionCompletedEventHandler TransitionCompleted;

        protected ActiveStateMachine()
        {
            _context = SynchronizationContext.Current;
            new Thread(Run) { IsBackground = true, Name = "ActiveStateMachine" }.Start();
        }

        public int CurrentStateID
        {
            get { return currentState.ID; }
        }

        /// <summary>
        /// The initial state (down to its innermost InitialState) is current at once; its entry
        /// handlers run on the machine's thread.
        /// </summary>
        protected void Initialize(State initialState)
        {
            var leaf = initialState.Leaf();
            currentState = leaf;
            Enqueue(() =>
            {
                Exception error = null;
                try
                {
                    EnterFrom(null, leaf);
                }
                catch (Exception e)
                {
                    error = e;
                }
                OnTransitionCompleted(error);
            });
        }

        public void Send(int eventID, params object[] args)
        {
            Enqueue(() => Dispatch(eventID, args));
        }

        public virtual void Dispose()
        {
            lock (_queue)
            {
                _disposed = true;
                Monitor.PulseAll(_queue);
            }
        }

        private void Enqueue(Action work)
        {
            lock (_queue)
            {
                if (_disposed)
                    return;
                _queue.Enqueue(work);
                Monitor.Pulse(_queue);
            }
        }

        private void Run()
        {
            while (true)
            {
                Action work;
                lock (_queue)
                {
                    while (_queue.Count == 0 && !_disposed)
                        Monitor.Wait(_queue);
                    if (_disposed)
                        return;
                    work = _queue.Dequeue();
                }
                work();
            }
        }

        /// <summary>
        /// The current state and then each superstate is asked in turn; the first transition whose
        /// guard passes (or has none) fires. An unhandled event changes nothing and reports nothing.
        /// </summary>
        private void Dispatch(int eventID, object[] args)
        {
            if (currentState == null)
                return;
            Exception error = null;
            var fired = false;
            try
            {
                for (var source = currentState; source != null && !fired; source = source.Superstate)
                {
                    foreach (var transition in source.Transitions.For(eventID))
                    {
                        if (transition.Guard == null || transition.Guard(args))
                        {
                            Fire(source, transition, args);
                            fired = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                error = e;
            }
            if (fired || error != null)
                OnTransitionCompleted(error);
        }

        /// <summary>
        /// Exits from the current state up to (not including) the innermost state that holds both
        /// source and target, runs the actions, makes the target's innermost initial state current,
        /// then enters from the outside in. The source itself is always exited and re-entered.
        /// </summary>
        private void Fire(State source, Transition transition, object[] args)
        {
            var target = transition.Target;
            var domain = source.Superstate;
            while (domain != null && !domain.IsAncestorOf(target))
                domain = domain.Superstate;

            for (var s = currentState; s != domain; s = s.Superstate)
                s.Exit();

            foreach (var action in transition.Actions)
                action(args);

            var leaf = target.Leaf();
            currentState = leaf;
            EnterFrom(domain, leaf);
        }

        private static void EnterFrom(State domain, State leaf)
        {
            var path = new Stack<State>();
            for (var s = leaf; s != domain; s = s.Superstate)
                path.Push(s);
            while (path.Count > 0)
                path.Pop().Enter();
        }

        private void OnTransitionCompleted(Exception error)
        {
            var handler = TransitionCompleted;
            if (handler == null)
                return;
            var e = new TransitionCompletedEventArgs(currentState.ID, error);
            if (_context != null)
                _context.Post(delegate { handler(this, e); }, null);
            else
                handler(this, e);
        }
    }
}
