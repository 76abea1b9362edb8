/*
 * Stand-in for Windows WMI (System.Management), which Mono does not implement. Only the members
 * NetworkInterfaceControl calls: the class Win32_NetworkAdapterConfiguration, one instance per host
 * adapter, answered from System.Net.NetworkInformation with the properties MACAddress
 * ("AA:BB:.."), IPAddress and IPSubnet (string arrays of the IPv4 addresses and masks, null when
 * the adapter has none).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace System.Management
{
    public class ManagementObject
    {
        private readonly Dictionary<string, object> m_properties = new Dictionary<string, object>();

        public object this[string propertyName]
        {
            get { return m_properties[propertyName]; }
        }

        internal static ManagementObject FromAdapter(NetworkInterface adapter)
        {
            ManagementObject mo = new ManagementObject();
            mo.m_properties["MACAddress"] = String.Join(":", adapter.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("X2")));
            var unicasts = adapter.GetIPProperties().UnicastAddresses
                .Where(u => u.Address.AddressFamily == AddressFamily.InterNetwork).ToArray();
            mo.m_properties["IPAddress"] = unicasts.Length == 0 ? null : unicasts.Select(u => u.Address.ToString()).ToArray();
            mo.m_properties["IPSubnet"] = unicasts.Length == 0 ? null : unicasts.Select(u => u.IPv4Mask.ToString()).ToArray();
            return mo;
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> m_objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            m_objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return m_objects.GetEnumerator();
        }
    }

    public class ManagementClass
    {
        private readonly string m_path;

        public ManagementClass(string path)
        {
            m_path = path;
        }

        public ManagementObjectCollection GetInstances()
        {
            if (m_path != "Win32_NetworkAdapterConfiguration")
                throw new NotSupportedException("Only Win32_NetworkAdapterConfiguration is answered: " + m_path);
            return new ManagementObjectCollection(NetworkInterface.GetAllNetworkInterfaces().Select(ManagementObject.FromAdapter).ToList());
        }
    }
}
