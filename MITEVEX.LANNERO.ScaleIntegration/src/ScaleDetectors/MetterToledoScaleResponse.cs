/*
 * Holds three string constants, visible only within this assembly, each starting with the same
 * reply prefix and a quoted model name.
 */
using MITEVEX.LANNERO.ScaleIntegration.ScaleControllers;
using MITEVEX.LANNERO.ScaleIntegration.ScaleConnections;
using MITEVEX.LANNERO.Logging;

namespace MITEVEX.LANNERO.ScaleIntegration.ScaleDetectors
{
    internal struct MetterToledoScaleResponse
    {
        internal const string Panda = "I2 A \"PANDA";
        internal const string Ps7 = "I2 A \"PS7";
        internal const string Bba242 = "I2 A \"BBA242";
    }
}
