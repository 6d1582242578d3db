// Stand-in for Enterprise Library's Microsoft.Practices.EnterpriseLibrary.Logging.Configuration.LoggingSettings:
// the "loggingConfiguration" section. It holds the trace listeners (<listeners>, each <add> naming its
// listenerDataType) and the category sources (<categorySources>, each naming the listeners of a category).
using System.Configuration;
using System.Xml;

namespace Microsoft.Practices.EnterpriseLibrary.Logging.Configuration
{
    public class LoggingSettings : ConfigurationSection
    {
        [ConfigurationProperty("listeners")]
        public TraceListenerDataCollection TraceListeners
        {
            get { return (TraceListenerDataCollection)this["listeners"]; }
        }

        [ConfigurationProperty("categorySources")]
        public NamedElementCollection<TraceSourceData> CategorySources
        {
            get { return (NamedElementCollection<TraceSourceData>)this["categorySources"]; }
        }
    }

    public class NamedConfigurationElement : ConfigurationElement
    {
        [ConfigurationProperty("name", IsRequired = true, IsKey = true)]
        public string Name
        {
            get { return (string)this["name"]; }
            set { this["name"] = value; }
        }
    }

    public class NamedElementCollection<T> : ConfigurationElementCollection where T : NamedConfigurationElement, new()
    {
        public T Get(string name)
        {
            return (T)BaseGet(name);
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new T();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((T)element).Name;
        }
    }

    /// <summary>A category source: the listeners its entries are written to.</summary>
    public class TraceSourceData : NamedConfigurationElement
    {
        [ConfigurationProperty("listeners")]
        public NamedElementCollection<NamedConfigurationElement> TraceListeners
        {
            get { return (NamedElementCollection<NamedConfigurationElement>)this["listeners"]; }
        }
    }

    /// <summary>Listeners of several kinds: each &lt;add&gt; becomes the TraceListenerData subclass its
    /// listenerDataType names (a type name of this assembly; any assembly part is ignored).</summary>
    public class TraceListenerDataCollection : NamedElementCollection<TraceListenerData>
    {
        protected override bool OnDeserializeUnrecognizedElement(string elementName, XmlReader reader)
        {
            var dataType = reader.GetAttribute("listenerDataType");
            if (elementName != "add" || string.IsNullOrEmpty(dataType))
                return base.OnDeserializeUnrecognizedElement(elementName, reader);

            var type = typeof(TraceListenerData).Assembly.GetType(dataType.Split(',')[0].Trim());
            if (type == null || !typeof(TraceListenerData).IsAssignableFrom(type))
                throw new ConfigurationErrorsException("Unknown listenerDataType '" + dataType + "'.", reader);
            var listener = (TraceListenerData)System.Activator.CreateInstance(type);
            listener.Deserialize(reader);
            BaseAdd(listener);
            return true;
        }

        // Saving copies each listener into a new element; it must be of the listener's own kind.
        protected override void Unmerge(ConfigurationElement sourceElement, ConfigurationElement parentElement, ConfigurationSaveMode saveMode)
        {
            foreach (TraceListenerData source in (TraceListenerDataCollection)sourceElement)
            {
                var listener = (TraceListenerData)System.Activator.CreateInstance(source.GetType());
                listener.CopyFrom(source);
                BaseAdd(listener);
            }
        }
    }
}
