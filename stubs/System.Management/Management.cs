// Stand-in for Windows Management Instrumentation (System.Management) on machines without it.
// Only what the serial-port code uses: a Win32_PnPEntity search that reports one entry per
// file or link named COM<n> in the working directory (Caption "Serial port (COM<n>)"),
// and device-change watchers that never fire.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementException : SystemException
    {
        public ManagementException() { }
        public ManagementException(string message) : base(message) { }
    }

    public class ManagementBaseObject
    {
        private readonly Dictionary<string, object> properties;
        internal ManagementBaseObject(Dictionary<string, object> properties) { this.properties = properties; }

        /// <summary>The named property's value, or null when the object has no such property.</summary>
        public object this[string propertyName] =>
            properties.TryGetValue(propertyName, out object value) ? value : null;
    }

    public class ManagementObject : ManagementBaseObject
    {
        internal ManagementObject(Dictionary<string, object> properties) : base(properties) { }
    }

    public class ManagementObjectCollection : IEnumerable<ManagementObject>
    {
        private readonly List<ManagementObject> items;
        internal ManagementObjectCollection(List<ManagementObject> items) { this.items = items; }
        public IEnumerator<ManagementObject> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }

    public class ManagementObjectSearcher
    {
        private static readonly Regex ComName = new Regex(@"^COM([0-9]+)$");
        private readonly string query;

        public ManagementObjectSearcher(string scope, string queryString) { query = queryString ?? ""; }

        /// <summary>Win32_PnPEntity: one object per COM&lt;n&gt; entry of the working directory; any other query: none.</summary>
        public ManagementObjectCollection Get()
        {
            var found = new List<ManagementObject>();
            if (query.IndexOf("Win32_PnPEntity", StringComparison.OrdinalIgnoreCase) < 0)
                return new ManagementObjectCollection(found);
            var names = Directory.GetFileSystemEntries(Directory.GetCurrentDirectory(), "COM*")
                .Where(p => !Directory.Exists(p))
                .Select(Path.GetFileName)
                .Where(n => ComName.IsMatch(n))
                .OrderBy(n => int.Parse(ComName.Match(n).Groups[1].Value));
            foreach (string name in names)
                found.Add(new ManagementObject(new Dictionary<string, object>
                {
                    ["Caption"] = "Serial port (" + name + ")",
                }));
            return new ManagementObjectCollection(found);
        }
    }

    public class WqlEventQuery
    {
        public WqlEventQuery(string queryOrEventClassName) { }
    }

    public class EventArrivedEventArgs : EventArgs { }

    public delegate void EventArrivedEventHandler(object sender, EventArrivedEventArgs e);

    /// <summary>Accepts a query and handlers; never raises EventArrived.</summary>
    public class ManagementEventWatcher
    {
        public ManagementEventWatcher(WqlEventQuery query) { }
        public event EventArrivedEventHandler EventArrived { add { } remove { } }
        public void Start() { }
        public void Stop() { }
    }
}
