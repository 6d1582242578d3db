/*
 * Configuration element for one scale connection entry, read from the connectionType, type and
 * connectionString attributes. All three are marked required, so an entry missing any of them
 * fails when the configuration is loaded. The property descriptors are built once in the static
 * constructor and returned through Properties. The typed accessors read and write the base
 * element's value store, keyed by those same descriptors.
 */
using System.Configuration;

namespace MITEVEX.LANNERO.ScaleIntegration.ScaleDetectors
{
    public class ConnectionConfigElement : ConfigurationElement
    {
        static ConnectionConfigElement()
        {
            // Each attribute is a string with no default value.
            _propConnectionType = new ConfigurationProperty("connectionType", typeof(string), null, ConfigurationPropertyOptions.IsRequired);
            _propType = new ConfigurationProperty("type", typeof(string), null, ConfigurationPropertyOptions.IsRequired);
            _propConnectionString = new ConfigurationProperty("connectionString", typeof(string), null, ConfigurationPropertyOptions.IsRequired);
            _properties = new ConfigurationPropertyCollection();
            _properties.Add(_propConnectionType);
            _properties.Add(_propType);
            _properties.Add(_propConnectionString);
        }

        public string ConnectionType
        {
            get { return (string)base[_propConnectionType]; }
            set { base[_propConnectionType] = value; }
        }

        public string Type
        {
            get { return (string)base[_propType]; }
            set { base[_propType] = value; }
        }

        public string ConnectionString
        {
            get { return (string)base[_propConnectionString]; }
            set { base[_propConnectionString] = value; }
        }

        protected override ConfigurationPropertyCollection Properties
        {
            get { return _properties; }
        }

        /// <summary>
        /// Returning false lets code change the three values through the setters after loading.
        /// </summary>
        public override bool IsReadOnly()
        {
            return false;
        }

        private static ConfigurationProperty _propConnectionType;
        private static ConfigurationProperty _propType;
        private static ConfigurationProperty _propConnectionString;
        private static ConfigurationPropertyCollection _properties;
    }
}
