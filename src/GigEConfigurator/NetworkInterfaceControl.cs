using System;
using System.Diagnostics;
using System.Management;
using System.Net;
using System.Net.NetworkInformation;

namespace GigEConfigurator
{
    /// <summary>
    /// Looks up a host adapter's addressing: through its WMI configuration object, or through
    /// netsh for an adapter that is down.
    /// </summary>
    static class NetworkInterfaceControl
    {
        /// <summary>
        /// The Win32_NetworkAdapterConfiguration object whose MACAddress ("AA:BB:..") is the
        /// adapter's PhysicalAddress string ("AABB.."), or null.
        /// </summary>
        public static ManagementObject GetMatchingNetworkConfigMObj(string mac)
        {
            ManagementClass adapterConfigurations = new ManagementClass("Win32_NetworkAdapterConfiguration");
            foreach (ManagementObject mo in adapterConfigurations.GetInstances())
            {
                object moMac = mo["MACAddress"];
                if (moMac != null && String.Equals(moMac.ToString().Replace(":", ""), mac, StringComparison.OrdinalIgnoreCase))
                {
                    return mo;
                }
            }
            return null;
        }

        /// <summary>
        /// Runs netsh for the adapter and parses the first IP address and mask it prints; each is
        /// null when netsh shows none.
        /// </summary>
        public static void GetIpAddressUsingNetsh(NetworkInterface adapter, out IPAddress address, out IPAddress subnetMask)
        {
            address = null;
            subnetMask = null;
            ProcessStartInfo startInfo = new ProcessStartInfo("netsh", "interface ip show config name=\"" + adapter.Name + "\"");
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardOutput = true;
            startInfo.CreateNoWindow = true;
            using (Process netsh = Process.Start(startInfo))
            {
                string output = netsh.StandardOutput.ReadToEnd();
                netsh.WaitForExit();
                foreach (string line in output.Split('\n'))
                {
                    string text = line.Trim();
                    int maskAt = text.IndexOf("(mask ");
                    if (address == null && text.StartsWith("IP Address:"))
                    {
                        address = IPAddress.Parse(text.Substring("IP Address:".Length).Trim());
                    }
                    else if (subnetMask == null && maskAt >= 0)
                    {
                        subnetMask = IPAddress.Parse(text.Substring(maskAt + "(mask ".Length).TrimEnd(')'));
                    }
                }
            }
        }
    }
}
