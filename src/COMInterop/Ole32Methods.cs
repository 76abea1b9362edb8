/*
 * Exposes ole32's CoCreateInstance, which takes class and interface GUIDs plus a context flag,
 * returns an HRESULT and hands back the created object.
 */
using System;
using System.Runtime.InteropServices;

namespace COMInterop
{
	public class Ole32Methods
	{
		// Parameter constants for CoCreateInstance
		public static uint CLSCTX_INPROC_SERVER = 0x00000001;

		// Creation of COM objects
		[DllImport("ole32.Dll")]
		public static extern int CoCreateInstance(
		   ref Guid clsid,
		   [MarshalAs(UnmanagedType.IUnknown)] Object inner,
		   UInt32 context,
		   ref Guid uuid,
		   [MarshalAs(UnmanagedType.IUnknown)] out Object rReturnedComObject
		);
	}
}
