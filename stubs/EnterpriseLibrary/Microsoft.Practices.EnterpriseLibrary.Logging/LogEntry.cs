// Stand-in for Enterprise Library's Microsoft.Practices.EnterpriseLibrary.Logging.LogEntry:
// only the members 009 LogHelper sets.
using System.Collections.Generic;
using System.Diagnostics;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    /// <summary>
    /// It lacks the library LogEntry's Title, EventId and TimeStamp members.
    /// </summary>
    public class LogEntry
    {
        public LogEntry()
        {
            Categories = new List<string>();
            ExtendedProperties = new Dictionary<string, object>();
            Severity = TraceEventType.Information;
            Priority = -1;
        }

        public string Message { get; set; }
        public ICollection<string> Categories { get; set; }
        public int Priority { get; set; }
        public TraceEventType Severity { get; set; }
        public IDictionary<string, object> ExtendedProperties { get; set; }
    }
}
