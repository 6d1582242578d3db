/*
 * Declares a scale state machine that takes integer event IDs through Send, and exposes the
 * current state ID, transition and mix-completed events, and the mix result.
 */
using System;
using MITEVEX.LANNERO.Domain.Scale;
using Sanford.StateMachineToolkit;

namespace MITEVEX.LANNERO.ScaleIntegration.StateMachine
{
    public interface IScaleStateMachine 
    {
        void Dispose();

        event EventHandler CurrentMixCompleted;

        ScaleMixResults MixResult { get; }

        void Send(int eventID, params object[] args);

        event TransitionCompletedEventHandler TransitionCompleted;

        int CurrentStateID { get; }

        void InitializeScale();

        bool ScaleSetToGrams();
    }
}
