// Stand-in for Enterprise Library's trace listener configuration (Microsoft.Practices.EnterpriseLibrary.
// Logging.Configuration.TraceListenerData and the flat-file, rolling flat-file and XML listener data).
// Each kind writes the entries sent to it to its FileName; a relative name is taken from the
// application's base folder.
using System;
using System.Configuration;
using System.IO;
using System.Text;
using System.Xml;

namespace Microsoft.Practices.EnterpriseLibrary.Logging.Configuration
{
    public class TraceListenerData : NamedConfigurationElement
    {
        [ConfigurationProperty("listenerDataType")]
        public string ListenerDataTypeName
        {
            get { return (string)this["listenerDataType"]; }
            set { this["listenerDataType"] = value; }
        }

        internal void Deserialize(XmlReader reader)
        {
            DeserializeElement(reader, false);
        }

        internal void CopyFrom(TraceListenerData source)
        {
            Unmerge(source, null, ConfigurationSaveMode.Full);
        }

        /// <summary>
        /// Here the configuration element writes entries itself, while in Enterprise Library the
        /// data only builds a TraceListener that does the writing. A listener kind that does not
        /// override this method writes nothing.
        /// </summary>
        internal virtual void Write(LogEntry log, DateTime timeStamp)
        {
        }

        internal static string FullPath(string fileName)
        {
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            return path;
        }

        /// <summary>
        /// This is a fixed layout, whereas the library's flat-file listeners take their header,
        /// footer and formatter from configuration.
        /// </summary>
        internal static string FormatText(LogEntry log, DateTime timeStamp)
        {
            var text = new StringBuilder();
            text.AppendLine("----------------------------------------");
            text.AppendLine("Timestamp: " + timeStamp.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            text.AppendLine("Message: " + log.Message);
            text.AppendLine("Category: " + string.Join(", ", log.Categories));
            text.AppendLine("Priority: " + log.Priority);
            text.AppendLine("Severity: " + log.Severity);
            text.AppendLine("Extended Properties: ");
            foreach (var property in log.ExtendedProperties)
                text.AppendLine(property.Key + " - " + property.Value);
            text.AppendLine("----------------------------------------");
            return text.ToString();
        }
    }

    public class FlatFileTraceListenerData : TraceListenerData
    {
        [ConfigurationProperty("fileName", DefaultValue = "trace.log")]
        public string FileName
        {
            get { return (string)this["fileName"]; }
            set { this["fileName"] = value; }
        }

        internal override void Write(LogEntry log, DateTime timeStamp)
        {
            File.AppendAllText(FullPath(FileName), FormatText(log, timeStamp));
        }
    }

    /// <summary>A flat file that, once it holds rollSizeKB kilobytes (0: never), is renamed to
    /// name.yyyyMMddHHmmssfff.ext before the next entry starts a new file.</summary>
    public class RollingFlatFileTraceListenerData : TraceListenerData
    {
        [ConfigurationProperty("fileName", DefaultValue = "rolling.log")]
        public string FileName
        {
            get { return (string)this["fileName"]; }
            set { this["fileName"] = value; }
        }

        [ConfigurationProperty("rollSizeKB", DefaultValue = 0)]
        public int RollSizeKB
        {
            get { return (int)this["rollSizeKB"]; }
            set { this["rollSizeKB"] = value; }
        }

        /// <summary>
        /// This rolls on size alone and puts a fixed stamp in the new name, whereas the library's
        /// rolling listener can also roll on a time interval and reads its stamp pattern from
        /// configuration.
        /// </summary>
        internal override void Write(LogEntry log, DateTime timeStamp)
        {
            var path = FullPath(FileName);
            var file = new FileInfo(path);
            if (RollSizeKB > 0 && file.Exists && file.Length >= RollSizeKB * 1024L)
                file.MoveTo(Path.Combine(file.DirectoryName, Path.GetFileNameWithoutExtension(path) + "." +
                                         timeStamp.ToString("yyyyMMddHHmmssfff") + file.Extension));
            File.AppendAllText(path, FormatText(log, timeStamp));
        }
    }

    /// <summary>Writes each entry as one &lt;LogEntry&gt; element.</summary>
    public class XmlTraceListenerData : TraceListenerData
    {
        [ConfigurationProperty("fileName", DefaultValue = "trace-xml.log")]
        public string FileName
        {
            get { return (string)this["fileName"]; }
            set { this["fileName"] = value; }
        }

        internal override void Write(LogEntry log, DateTime timeStamp)
        {
            var xml = new StringBuilder();
            using (var writer = XmlWriter.Create(xml, new XmlWriterSettings { OmitXmlDeclaration = true, ConformanceLevel = ConformanceLevel.Fragment }))
            {
                writer.WriteStartElement("LogEntry");
                writer.WriteElementString("Timestamp", timeStamp.ToString("o"));
                writer.WriteElementString("Message", log.Message);
                foreach (var category in log.Categories)
                    writer.WriteElementString("Category", category);
                writer.WriteElementString("Priority", log.Priority.ToString());
                writer.WriteElementString("Severity", log.Severity.ToString());
                foreach (var property in log.ExtendedProperties)
                {
                    writer.WriteStartElement("ExtendedProperty");
                    writer.WriteAttributeString("key", property.Key);
                    writer.WriteString(Convert.ToString(property.Value));
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
            File.AppendAllText(FullPath(FileName), xml + Environment.NewLine);
        }
    }
}
