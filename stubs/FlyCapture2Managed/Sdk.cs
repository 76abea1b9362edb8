/*
 * Stand-in for the camera SDK's managed types (FlyCapture2Managed): only the members that
 * GigEConfigurator calls, working on the cameras file through CameraStore.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;

namespace FlyCapture2Managed
{
    public class FC2Exception : Exception
    {
        public FC2Exception(string message) : base(message) { }
    }

    /// <summary>Identifies one camera on the bus.</summary>
    public class ManagedMELREMEXGuid
    {
        internal uint SerialNumber;
    }

    public class FC2Config
    {
        public uint registerTimeout;
        public uint registerTimeoutRetries;
    }

    public class CameraInfo
    {
        public uint serialNumber;
        public string modelName;
        public string vendorName;
        public string sensorInfo;
        public string sensorResolution;
        public string firmwareVersion;
        public string firmwareBuildTime;
        public uint gigEMajorVersion;
        public uint gigEMinorVersion;
        public string userDefinedName;
        public string xmlURL1;
        public string xmlURL2;
        public PhysicalAddress macAddress;
        public IPAddress ipAddress;
        public IPAddress subnetMask;
        public IPAddress defaultGateway;
    }

    public class ManagedBusManager
    {
        /// <summary>Throws FC2Exception unless the camera is in the file and on a host subnet.</summary>
        public ManagedMELREMEXGuid GetCameraFromSerialNumber(uint serialNumber)
        {
            return new ManagedMELREMEXGuid { SerialNumber = CameraStore.Reachable(serialNumber).Serial };
        }

        /// <summary>Every camera in the file, reachable or not.</summary>
        public static CameraInfo[] DiscoverGigECameras()
        {
            return CameraStore.Load().Select(c => c.ToCameraInfo()).ToArray();
        }

        public static void ForceIPAddressToCamera(PhysicalAddress macAddress, IPAddress ipAddress, IPAddress subnetMask, IPAddress defaultGateway)
        {
            List<StoredCamera> cameras = CameraStore.Load();
            StoredCamera camera = cameras.FirstOrDefault(c => c.Mac.Equals(macAddress));
            if (camera == null)
                throw new FC2Exception(String.Format("No camera with MAC address {0} was found.", macAddress));
            camera.Address = ipAddress;
            camera.Mask = subnetMask;
            camera.Gateway = defaultGateway;
            CameraStore.Save(cameras);
        }

        public static void ForceAllIPAddressesAutomatically()
        {
            ForceAutomatically(null);
        }

        public static void ForceAllIPAddressesAutomatically(uint serialNumber)
        {
            ForceAutomatically(serialNumber);
        }

        /// <summary>
        /// Moves each camera (or the one serial) to a free address on the subnet of an up adapter:
        /// the one whose subnet already holds the camera, else the first up adapter. A camera whose
        /// address is already free on that subnet keeps it.
        /// </summary>
        private static void ForceAutomatically(uint? serialNumber)
        {
            List<StoredCamera> cameras = CameraStore.Load();
            if (serialNumber.HasValue)
                CameraStore.Find(cameras, serialNumber.Value);
            var upHosts = CameraStore.HostAddresses().Where(h => h.Item1.OperationalStatus == OperationalStatus.Up).ToList();
            if (upHosts.Count == 0)
                throw new FC2Exception("No host adapter is up.");
            foreach (StoredCamera camera in cameras.Where(c => !serialNumber.HasValue || c.Serial == serialNumber.Value))
            {
                var host = upHosts.FirstOrDefault(h => CameraStore.SameSubnet(h.Item2, camera.Address, h.Item3)) ?? upHosts[0];
                camera.Address = FreeAddress(cameras, camera, host.Item2, host.Item3);
                camera.Mask = host.Item3;
                camera.Gateway = IPAddress.Any;
            }
            CameraStore.Save(cameras);
        }

        private static IPAddress FreeAddress(List<StoredCamera> cameras, StoredCamera camera, IPAddress hostAddress, IPAddress mask)
        {
            HashSet<uint> used = new HashSet<uint>(CameraStore.HostAddresses().Select(h => CameraStore.ToUInt(h.Item2)));
            used.UnionWith(cameras.Where(c => c != camera).Select(c => CameraStore.ToUInt(c.Address)));
            uint current = CameraStore.ToUInt(camera.Address);
            uint network = CameraStore.ToUInt(hostAddress) & CameraStore.ToUInt(mask);
            uint broadcast = network | ~CameraStore.ToUInt(mask);
            if (current > network && current < broadcast && !used.Contains(current))
                return camera.Address;
            for (uint candidate = network + 1; candidate < broadcast; candidate++)
                if (!used.Contains(candidate))
                    return CameraStore.FromUInt(candidate);
            throw new FC2Exception("No free address is left on the subnet of " + hostAddress + ".");
        }
    }

    public class ManagedGigECamera
    {
        private ManagedMELREMEXGuid m_guid;
        private FC2Config m_config = new FC2Config();

        public void Connect(ManagedMELREMEXGuid guid)
        {
            if (guid == null)
                throw new FC2Exception("No camera was given to connect to.");
            CameraStore.Reachable(guid.SerialNumber);
            m_guid = guid;
        }

        public void Disconnect()
        {
            m_guid = null;
        }

        public bool IsConnected()
        {
            return m_guid != null;
        }

        public FC2Config GetConfiguration()
        {
            Connected();
            return new FC2Config { registerTimeout = m_config.registerTimeout, registerTimeoutRetries = m_config.registerTimeoutRetries };
        }

        public void SetConfiguration(FC2Config config)
        {
            Connected();
            m_config = config;
        }

        public CameraInfo GetCameraInfo()
        {
            return Connected().ToCameraInfo();
        }

        public uint ReadGVCPRegister(uint register)
        {
            return CameraStore.ReadRegister(Connected(), register);
        }

        public void WriteGVCPRegister(uint register, uint value)
        {
            List<StoredCamera> cameras = CameraStore.Load();
            StoredCamera camera = CameraStore.Find(cameras, Connected().Serial);
            CameraStore.WriteRegister(camera, register, value);
            CameraStore.Save(cameras);
        }

        /// <summary>The MTU of the host adapter on the camera's subnet less the IP and UDP headers.</summary>
        public uint DiscoverGigEPacketSize()
        {
            StoredCamera camera = Connected();
            var host = CameraStore.HostOnSubnetOf(camera.Address);
            return (uint)host.Item1.GetIPProperties().GetIPv4Properties().Mtu - 28;
        }

        /// <summary>The connected camera as the file now holds it; FC2Exception when not connected or gone.</summary>
        private StoredCamera Connected()
        {
            if (m_guid == null)
                throw new FC2Exception("The camera is not connected.");
            return CameraStore.Reachable(m_guid.SerialNumber);
        }
    }
}
