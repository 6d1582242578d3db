using System;

namespace MITEVEX.LANNERO.ScaleIntegration.Updater
{
    public static class VersionHelper
    {
        public static int ParseVersionValue(Version version)
        {
            return int.Parse(version.ToString().Replace(".", ""));
        }
    }
}
