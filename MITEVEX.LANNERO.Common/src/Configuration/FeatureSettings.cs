using System.Configuration;

namespace MITEVEX.LANNERO.Common.Configuration
{
    /// <summary>
    /// Feature switches from the config section "featureSettings", e.g.
    /// &lt;featureSettings showCostSuffix="true" /&gt; (declared in configSections with type
    /// "MITEVEX.LANNERO.Common.Configuration.FeatureSettings, MITEVEX.LANNERO.Common").
    /// Without the section every switch is off.
    /// </summary>
    public class FeatureSettings : ConfigurationSection
    {
        public const string SectionName = "featureSettings";

        public static FeatureSettings Settings
        {
            get { return (ConfigurationManager.GetSection(SectionName) as FeatureSettings) ?? new FeatureSettings(); }
        }

        [ConfigurationProperty("showCostSuffix", DefaultValue = false)]
        public bool ShowCostSuffix
        {
            get { return (bool)this["showCostSuffix"]; }
        }
    }
}
