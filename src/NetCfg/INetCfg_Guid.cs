/*
 * Holds the GUIDs used to create the network configuration object and ask it for its interfaces.
 * The class is abstract with a protected constructor, so its values are read only through the
 * type.
 */
using System;
using System.Runtime.InteropServices;

namespace NetCfg
{	
	public abstract class INetCfg_Guid  
	{
		protected INetCfg_Guid()
		{}
		/// <summary>
		/// These are plain static fields rather than readonly ones, so they can be passed to
		/// CoCreateInstance's ref Guid parameters.
		/// </summary>
		public static Guid CLSID_CNetCfg = new Guid("5B035261-40F9-11D1-AAEC-00805FC1270E");
		public static Guid IID_INetCfg = new Guid("C0E8AE93-306E-11D1-AACF-00805FC1270E");
		public static Guid IID_INetCfgClass=new Guid("C0E8AE97-306E-11D1-AACF-00805FC1270E");
		public static Guid IID_INetCfgClassSetup=new Guid("C0E8AE9D-306E-11D1-AACF-00805FC1270E");
		public static Guid IID_INetCfgLock=new Guid("C0E8AE9F-306E-11D1-AACF-00805FC1270E");
		public static Guid IID_INetLanConnectionUiInfo=new Guid(0xC08956A6, 0x1CD3, 0x11D1, 0xB1, 0xC5, 0x00, 0x80, 0x5F, 0xC1, 0x27, 0x0E);
		public static Guid IID_DevClassNetService=new Guid(0x4D36E974, 0xE325, 0x11CE, 0xBF, 0xC1, 0x08, 0x00, 0x2B, 0xE1, 0x03, 0x18);
		public static Guid IID_DevClassNet=new Guid(0x4D36E972, 0xE325, 0x11CE, 0xBF, 0xC1, 0x08, 0x00, 0x2B, 0xE1, 0x03, 0x18);

	}
}
