/*
 * Declares what a scale controller offers: setup and restore, zeroing, stable weight reads, a
 * grams check, display output and device information. Of its eight events, seven have a matching
 * Fire method; DisplayWeightChanged has none.
 */
using System.Collections.Generic;

namespace MITEVEX.LANNERO.ScaleIntegration.ScaleControllers
{
    public interface IScaleController
    {
        event System.EventHandler Abort;
        event System.EventHandler Continue;
        event System.EventHandler Yes;
        event System.EventHandler No;
        event System.EventHandler Up;
        event System.EventHandler Down;
        event System.EventHandler StopScale;
        event System.EventHandler DisplayWeightChanged;

        void FireAbortEvent();

        void FireContinueEvent();

        void FireYesEvent();

        void FireNoEvent();

        void FireUpEvent();

        void FireDownEvent();

        void FireStopScaleEvent();

        bool LoggingEnabled { get; }

        void InitializeScale();

        void RestoreScale();

        void Zero();

        decimal GetStableWeight();

        decimal GetLastValidStableWeight();

        /// <summary>
        /// The flag chooses whether the scale is zeroed before the unit check.
        /// </summary>
        bool IsScaleSetToGrams(bool zeroScaleBeforeCheck);

        void DisplayIngredientWeight(decimal ingredientWeight);

        void ClearDisplay();

        void DisplayPrimaryMessage(string message);

        void DisplaySecondaryMessage(string message);

        void DisplayMessageList(List<string> messageList, int index);

        void CloseConnection();

        ScaleInformation GetScaleInfo();

        /// <summary>
        /// Declared directly rather than inherited from IDisposable, so a controller works in a
        /// using statement only if its class also implements IDisposable.
        /// </summary>
        void Dispose();
    }
}
