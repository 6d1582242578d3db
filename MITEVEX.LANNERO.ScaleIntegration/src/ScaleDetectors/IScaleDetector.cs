/*
 * Declares a single method that supplies an IScaleController.
 */
using MITEVEX.LANNERO.ScaleIntegration.ScaleControllers;

namespace MITEVEX.LANNERO.ScaleIntegration.ScaleDetectors
{
    public interface IScaleDetector
    {
        IScaleController GetScaleController();
    }
}
