/*
 * Holds the command names sent to a scale and the names found in its responses, as constants on a
 * struct with no instance state.
 */
namespace MITEVEX.LANNERO.ScaleIntegration.ScaleControllers
{
    public struct GenericScaleCommandMap
    {
        public const string DisplayPrimaryMessage = "DSP1";
        public const string DisplaySecondaryMessage = "DSP2";
        public const string ZeroScale = "ZERO";
        public const string GetStableWeight = "STABLE";
        public const string DisplayIngredientWeight = "INGRD";
        public const string ClearDisplay = "CLEAR";
        public const string GetScaleInformation = "DEVICE";
        public const string InitializeScale = "INITMODE";
        public const string RestoreScale = "RESTORE";

        /// <summary>
        /// Only two response names are defined, for stable weight and scale information; the other
        /// commands have no matching response constant here.
        /// </summary>
        public const string StableWeightResponse = "SWGT";
        public const string ScaleInformationResponse = "DEVICEINFO";
    }
}
