/*
 * Declares locking and unlocking a scale, and a check whether locking applies.
 */
namespace MITEVEX.LANNERO.ScaleIntegration.ScaleControllers
{
    public interface IScaleLockable
    {
        bool IsScaleLockable(bool scaleLockDownModeEnabled, string scaleSoftwareVersion);

        void Lock();

        void Unlock();
    }
}
