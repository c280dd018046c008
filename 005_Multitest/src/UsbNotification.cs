using System;
using System.Collections.ObjectModel;
using System.Text;

namespace Core
{
	/// <summary>
	/// USB instruments for MainForm's status bar and device-change handling. GetUSBDevices lists
	/// them by their VISA resource strings, the addresses the tests keep for their devices.
	/// </summary>
	public static class UsbNotification
	{
		public const int WmDevicechange = 0x0219;
		public const int DbtDevicearrival = 0x8000;
		public const int DbtDeviceremovecomplete = 0x8004;

		/// <summary>
		/// Windows sends WM_DEVICECHANGE after RegisterDeviceNotification; this machine has no such
		/// notification, so nothing is registered and the list is read at start.
		/// </summary>
		public static void RegisterUsbDeviceNotification(IntPtr windowHandle)
		{
		}

		public static Collection<string> GetUSBDevices()
		{
			Collection<string> devices = new Collection<string>();
			int rm, list, count;
			StringBuilder rsrc = new StringBuilder(500);
			if (MiVisa.GetDefaultRM(out rm) != MiVisa.OK)
				return devices;
			int status = MiVisa.FindRsrc(rm, "PLG;PLS;SPG;SPS", out list, out count, rsrc);
			while (status == MiVisa.OK)
			{
				if (rsrc.ToString().StartsWith("USB"))
					devices.Add(rsrc.ToString());
				status = MiVisa.FindNext(list, rsrc);
			}
			MiVisa.Close(rm);
			return devices;
		}
	}
}
