// Stand-in for the WMI classes of System.Management, which Mono does not implement.
// It knows one USB device: the programming box named by Config.xml's IEBP node (vendor and
// product id), present while BoxState.txt next to the program says "plugged=1".
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Xml;

namespace System.Management
{
    internal static class UsbBus
    {
        public static string Folder = AppDomain.CurrentDomain.BaseDirectory;

        public static bool BoxPlugged()
        {
            string strFile = Path.Combine(Folder, "BoxState.txt");
            if (!File.Exists(strFile)) return false;
            foreach (string line in File.ReadAllLines(strFile))
            {
                string[] parts = line.Split(new[] { '=' }, 2);
                if (parts.Length == 2 && parts[0].Trim() == "plugged") return parts[1].Trim() == "1";
            }
            return false;
        }

        /// <summary>DeviceID of the box as WMI names it, e.g. USB\VID_0403&amp;PID_6001\IEPB</summary>
        public static string BoxDeviceID()
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(Folder, "Config.xml"));
            XmlNode box = doc.SelectSingleNode("settings/IEBP");
            return string.Format("USB\\VID_{0}&PID_{1}\\{2}", box.Attributes["vendor"].Value,
                box.Attributes["product"].Value, box.Attributes["desc"].Value);
        }
    }

    public class ManagementBaseObject
    {
        protected readonly Dictionary<string, object> m_properties = new Dictionary<string, object>();
        private readonly string m_strPath;

        public ManagementBaseObject(string strPath) { m_strPath = strPath; }

        public object this[string propertyName]
        {
            // An unknown property throws KeyNotFoundException in this stub, whereas
            // System.Management throws ManagementException.
            get { return m_properties[propertyName]; }
            set { m_properties[propertyName] = value; }
        }

        public override string ToString() { return m_strPath; }
    }

    public class ManagementObject : ManagementBaseObject, IDisposable
    {
        public ManagementObject(string path) : base(path) { }

        /// <summary>Binds to the device; fails once the device is gone.</summary>
        public void Get()
        {
            if (!UsbBus.BoxPlugged() || !ToString().Contains(UsbBus.BoxDeviceID()))
                throw new ManagementException("Not found");
        }

        public void Dispose() { }
    }

    public class ManagementException : SystemException
    {
        public ManagementException(string message) : base(message) { }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly List<ManagementBaseObject> m_items;
        internal ManagementObjectCollection(List<ManagementBaseObject> items) { m_items = items; }
        public IEnumerator GetEnumerator() { return m_items.GetEnumerator(); }
        public void Dispose() { }
    }

    public class ManagementObjectSearcher : IDisposable
    {
        private readonly string m_strQuery;
        public ManagementObjectSearcher(string queryString) { m_strQuery = queryString; }

        /// <summary>Only Win32_USBHub is known: it lists the box while it is plugged in.</summary>
        public ManagementObjectCollection Get()
        {
            List<ManagementBaseObject> items = new List<ManagementBaseObject>();
            // Any query other than Win32_USBHub yields no objects here, whereas System.Management
            // runs the WQL query.
            if (m_strQuery.Contains("Win32_USBHub") && UsbBus.BoxPlugged())
                items.Add(new ManagementBaseObject("Win32_USBHub.DeviceID=\"" + UsbBus.BoxDeviceID() + "\""));
            return new ManagementObjectCollection(items);
        }

        public void Dispose() { }
    }

    public class WqlEventQuery
    {
        public string EventClassName { get; set; }
        public TimeSpan WithinInterval { get; set; }
        public string Condition { get; set; }
    }

    public class EventArrivedEventArgs : EventArgs
    {
        public ManagementBaseObject NewEvent { get; internal set; }
    }

    public delegate void EventArrivedEventHandler(object sender, EventArrivedEventArgs e);

    /// <summary>Polls the box's state every WithinInterval and raises an event when it changes.</summary>
    public class ManagementEventWatcher : IDisposable
    {
        private readonly WqlEventQuery m_query;
        private Thread m_thread;
        private volatile bool m_blnRunning;
        public event EventArrivedEventHandler EventArrived;

        public ManagementEventWatcher(WqlEventQuery query) { m_query = query; }

        public void Start()
        {
            m_blnRunning = true;
            m_thread = new Thread(poll) { IsBackground = true, Name = "WMI event watcher" };
            m_thread.Start();
        }

        private void poll()
        {
            bool blnPlugged = UsbBus.BoxPlugged();
            while (m_blnRunning)
            {
                // The query's event class and Condition are ignored; only the box's plugged state
                // is polled.
                Thread.Sleep(m_query.WithinInterval);
                bool blnNow = UsbBus.BoxPlugged();
                if (blnNow == blnPlugged || !m_blnRunning) continue;
                blnPlugged = blnNow;
                ManagementBaseObject target = new ManagementBaseObject("Win32_USBControllerDevice");
                target["Dependent"] = "Win32_PnPEntity.DeviceID=\"" + UsbBus.BoxDeviceID() + "\"";
                ManagementBaseObject newEvent = new ManagementBaseObject(blnNow ? "__InstanceCreationEvent" : "__InstanceDeletionEvent");
                newEvent["TargetInstance"] = target;
                EventArrived?.Invoke(this, new EventArrivedEventArgs { NewEvent = newEvent });
            }
        }

        public void Stop() { m_blnRunning = false; }
        public void Dispose() { Stop(); }
    }
}
