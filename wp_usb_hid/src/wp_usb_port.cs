using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace wp_usb_hid
{
	/// <summary>
	/// The component a form drops in to reach its device: it finds the device by vendor and
	/// product id, keeps it in WpDevice and hands on its events.
	/// </summary>
	public class UsbHidPort : Component
	{
		private const int WM_DEVICECHANGE = 0x0219;

		public event EventHandler OnSpecifiedDeviceArrived;
		public event EventHandler OnSpecifiedDeviceRemoved;
		public event DataRecievedEventHandler OnDataRecieved;
		public event DataRecievedEventHandler OnWpDebugDataRecieved;
		public event DataRecievedEventHandler OnWpMessageDataRecieved;
		public event EventHandler OnDataSend;

		public int VendorId { get; set; }
		public int ProductId { get; set; }

		/// <summary>
		/// The device found, or null while there is none.
		/// </summary>
		public SpecifiedDevice WpDevice { get; private set; }

		public UsbHidPort()
		{
		}

		public UsbHidPort(IContainer container)
		{
			container.Add(this);
		}

		/// <summary>
		/// Takes the window that gets the device notifications, and checks for the device at once.
		/// </summary>
		public void RegisterHandle(IntPtr hWnd)
		{
			CheckDevicePresent();
		}

		public void ParseMessages(ref Message m)
		{
			if (m.Msg == WM_DEVICECHANGE)
				CheckDevicePresent();
		}

		/// <summary>
		/// Looks for the device while there is none, and raises OnSpecifiedDeviceArrived when it
		/// is found. A device that goes away is noticed by its reader.
		/// </summary>
		public void CheckDevicePresent()
		{
			if (WpDevice != null)
				return;

			SpecifiedDevice oDev = SpecifiedDevice.FindSpecifiedDevice(VendorId, ProductId);
			if (oDev == null)
				return;

			oDev.DataRecieved += (sender, args) => { if (OnDataRecieved != null) OnDataRecieved(this, args); };
			oDev.WpDebugDataRecieved += (sender, args) => { if (OnWpDebugDataRecieved != null) OnWpDebugDataRecieved(this, args); };
			oDev.WpMessageDataRecieved += (sender, args) => { if (OnWpMessageDataRecieved != null) OnWpMessageDataRecieved(this, args); };
			oDev.DataSend += (sender, args) => { if (OnDataSend != null) OnDataSend(this, args); };
			oDev.DeviceRemoved += (sender, args) =>
			{
				// Raised before WpDevice is dropped, so that a handler can stop its users first.
				if (OnSpecifiedDeviceRemoved != null) OnSpecifiedDeviceRemoved(this, args);
				if (WpDevice == oDev) WpDevice = null;
				oDev.Dispose();
			};
			WpDevice = oDev;

			if (OnSpecifiedDeviceArrived != null)
				OnSpecifiedDeviceArrived(this, EventArgs.Empty);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && WpDevice != null)
			{
				WpDevice.Dispose();
				WpDevice = null;
			}
			base.Dispose(disposing);
		}
	}
}
