using System.Net;

namespace GigEConfigurator
{
	class IPConfiguration
	{
		IPAddress m_ipAddress;
		IPAddress m_netMask;
		IPAddress m_gateway;

		public IPConfiguration()
		{
			byte[] temp = {
				0,
				0,
				0,
				0
			
			};
			m_ipAddress = new IPAddress(temp);
			m_netMask = new IPAddress(temp);
			m_gateway = new IPAddress(temp);
		}
		public IPConfiguration(IPAddress ipAddress, IPAddress netMask, IPAddress gateway)
		{
			m_ipAddress = ipAddress;
			m_netMask = netMask;
			m_gateway = gateway;
		}
		/// <summary>
		/// Each array goes to the IPAddress constructor, so four bytes give an IPv4 address and
		/// sixteen bytes give an IPv6 address.
		/// </summary>
		public IPConfiguration(byte[] ipAddress, byte[] netMask, byte[] gateway)
		{
			m_ipAddress = new IPAddress(ipAddress);
			m_netMask = new IPAddress(netMask);
			m_gateway = new IPAddress(gateway);
		}

		//NOTE: must call .GetAddressBytes() to get contents

		public IPAddress Address
		{
			get { return m_ipAddress; }
			set { m_ipAddress = value; }
		}
		public IPAddress NetMask
		{
			get { return m_netMask; }
			set { m_netMask = value; }
		}
		public IPAddress Gateway
		{
			get { return m_gateway; }
			set { m_gateway = value; }
		}
	}
}
