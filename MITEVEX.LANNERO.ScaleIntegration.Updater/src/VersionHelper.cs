using System;

namespace MITEVEX.LANNERO.ScaleIntegration.Updater
{
    public static class VersionHelper
    {
        public static long ParseVersionValue(Version version)
        {
            // Each part of an assembly version fits in 16 bits, so the value keeps the versions' order.
            return (long)version.Major << 48 | (long)version.Minor << 32 | (long)Math.Max(version.Build, 0) << 16 | (long)Math.Max(version.Revision, 0);
        }
    }
}
