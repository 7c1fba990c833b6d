// Stand-in for the WMI classes of System.Management that LNMNTSVS's NetworkMonitor calls, which
// Mono does not implement. Adapters and their link state are read from Linux's /sys/class/net;
// the media connect and disconnect events are raised by polling it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace System.Management
{
    public class ManagementBaseObject
    {
        readonly Dictionary<string, object> values;

        internal ManagementBaseObject(Dictionary<string, object> values)
        {
            this.values = values;
        }

        public PropertyDataCollection Properties
        {
            get { return new PropertyDataCollection(values); }
        }

        public object this[string propertyName]
        {
            get { return values[propertyName]; }
        }
    }

    public class ManagementObject : ManagementBaseObject
    {
        internal ManagementObject(Dictionary<string, object> values) : base(values) { }
    }

    public class PropertyDataCollection
    {
        readonly Dictionary<string, object> values;

        internal PropertyDataCollection(Dictionary<string, object> values)
        {
            this.values = values;
        }

        public PropertyData this[string propertyName]
        {
            get { return new PropertyData(values[propertyName]); }
        }
    }

    public class PropertyData
    {
        internal PropertyData(object value)
        {
            Value = value;
        }

        public object Value { get; private set; }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            this.objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }

        public void Dispose() { }   // holds no WMI resources here
    }

    /// <summary>Answers "SELECT * FROM Win32_NetworkAdapter WHERE MACAddress IS NOT Null".</summary>
    public class ManagementObjectSearcher : IDisposable
    {
        public ManagementObjectSearcher(string queryString) { }

        public void Dispose() { }

        public ManagementObjectCollection Get()
        {
            return new ManagementObjectCollection(NetAdapter.Read().Select(a => new ManagementObject(new Dictionary<string, object> {
                { "Name", a.Name },
                { "MACAddress", a.MacAddress },
                { "NetConnectionStatus", a.Status },
            })).ToList());
        }
    }

    /// <summary>One adapter of /sys/class/net with WMI's NetConnectionStatus.</summary>
    internal class NetAdapter
    {
        const string Root = "/sys/class/net";
        public string Name;
        public string MacAddress;
        public ushort Status;

        public bool Connected
        {
            get { return Status == 2; }
        }

        /// <summary>Adapters that have a MAC address (loopback has none), in ifindex order.</summary>
        public static List<NetAdapter> Read()
        {
            var list = new List<KeyValuePair<int, NetAdapter>>();
            foreach (string dir in Directory.GetDirectories(Root))
            {
                string mac = ReadValue(dir, "address");
                if (string.IsNullOrEmpty(mac) || mac == "00:00:00:00:00:00") continue;
                int flags = Convert.ToInt32(ReadValue(dir, "flags"), 16);
                ushort status = 0;                      // disconnected: the link is set down
                if ((flags & 1) != 0)
                    status = (ushort)(ReadValue(dir, "carrier") == "1" ? 2 : 7);   // connected, media disconnected
                list.Add(new KeyValuePair<int, NetAdapter>(int.Parse(ReadValue(dir, "ifindex")),
                    new NetAdapter { Name = Path.GetFileName(dir), MacAddress = mac.ToUpperInvariant(), Status = status }));
            }
            return list.OrderBy(p => p.Key).Select(p => p.Value).ToList();
        }

        static string ReadValue(string dir, string name)
        {
            try { return File.ReadAllText(Path.Combine(dir, name)).Trim(); }
            catch (IOException) { return null; }        // carrier cannot be read while the link is down
        }
    }

    public class EventWatcherOptions
    {
        public EventWatcherOptions(object context, TimeSpan timeout, int blockSize)
        {
            Timeout = timeout;
        }

        public TimeSpan Timeout { get; private set; }
    }

    public class EventArrivedEventArgs : EventArgs
    {
        internal EventArrivedEventArgs(ManagementBaseObject newEvent)
        {
            NewEvent = newEvent;
        }

        public ManagementBaseObject NewEvent { get; private set; }
    }

    public delegate void EventArrivedEventHandler(object sender, EventArrivedEventArgs e);

    /// <summary>
    /// Watches MSNdis_StatusMediaConnect or MSNdis_StatusMediaDisconnect: every options.Timeout
    /// the adapters are read again, and an adapter whose carrier came up (connect) or went down
    /// (disconnect) since the last reading raises EventArrived with its name as InstanceName.
    /// </summary>
    public class ManagementEventWatcher
    {
        readonly bool connect;
        readonly TimeSpan interval;
        readonly object gate = new object();
        Timer timer;
        Dictionary<string, bool> last;

        public event EventArrivedEventHandler EventArrived;

        public ManagementEventWatcher(string scope, string query, EventWatcherOptions options)
        {
            connect = !query.Contains("Disconnect");
            interval = options.Timeout;
        }

        public void Start()
        {
            last = NetAdapter.Read().ToDictionary(a => a.Name, a => a.Connected);
            timer = new Timer(Poll, null, interval, interval);
        }

        public void Stop()
        {
            lock (gate)
            {
                if (timer != null) timer.Dispose();
                timer = null;
            }
        }

        void Poll(object state)
        {
            lock (gate)
            {
                if (timer == null) return;
                foreach (NetAdapter a in NetAdapter.Read())
                {
                    bool was;
                    if (last.TryGetValue(a.Name, out was) && was != a.Connected && a.Connected == connect && EventArrived != null)
                        EventArrived(this, new EventArrivedEventArgs(new ManagementBaseObject(
                            new Dictionary<string, object> { { "InstanceName", a.Name } })));
                    last[a.Name] = a.Connected;
                }
            }
        }
    }
}
