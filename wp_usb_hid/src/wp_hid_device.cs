using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace wp_usb_hid
{
	/// <summary>
	/// A HID device reached through Linux hidraw: /dev/hidrawN, identified by
	/// /sys/class/hidraw/hidrawN/device/uevent. The environment variable WP_HID_ROOT, when set,
	/// is a folder put in front of both paths, so that a stand-in can present its own tree.
	/// </summary>
	public abstract class HIDDevice : IDisposable
	{
		public const string RootVariable = "WP_HID_ROOT";

		private FileStream m_oFile;
		private Thread m_oReader;
		private volatile bool m_bDisposed;

		/// <summary>
		/// Raised from the reader thread when a read fails, that is when the device is gone.
		/// </summary>
		public event EventHandler DeviceRemoved;

		public int InputReportLength { get; private set; }
		public int OutputReportLength { get; private set; }

		public abstract InputReport CreateInputReport();

		/// <summary>
		/// Lists the hidraw devices, and returns the first whose vendor and product id match,
		/// opened as a new instance of type, or null when there is none.
		/// </summary>
		public static HIDDevice FindDevice(int vendor_id, int product_id, Type type)
		{
			string root = Environment.GetEnvironmentVariable(RootVariable) ?? "";
			string sys = root + "/sys/class/hidraw";
			if (!Directory.Exists(sys))
				return null;

			// HID_ID=BBBB:0000VVVV:0000PPPP; the bus (USB is 0003) is not compared.
			string id = string.Format(":{0:X8}:{1:X8}", vendor_id, product_id);
			string[] nodes = Directory.GetDirectories(sys);
			Array.Sort(nodes, StringComparer.Ordinal);
			foreach (string node in nodes)
			{
				try
				{
					bool match = false;
					foreach (string line in File.ReadAllLines(node + "/device/uevent"))
					{
						if (line.StartsWith("HID_ID=") && line.EndsWith(id, StringComparison.OrdinalIgnoreCase))
							match = true;
					}
					if (!match)
						continue;

					HIDDevice oDev = (HIDDevice)Activator.CreateInstance(type);
					oDev.Initialise(root + "/dev/" + Path.GetFileName(node),
						File.ReadAllBytes(node + "/device/report_descriptor"));
					return oDev;
				}
				catch (IOException)
				{
				}
				catch (UnauthorizedAccessException)
				{
				}
			}
			return null;
		}

		private void Initialise(string strPath, byte[] arrDescriptor)
		{
			int nInBits, nOutBits;
			ReportBits(arrDescriptor, out nInBits, out nOutBits);
			// Windows counts the report ID byte in both lengths.
			InputReportLength = (nInBits + 7) / 8 + 1;
			OutputReportLength = (nOutBits + 7) / 8 + 1;

			m_oFile = new FileStream(strPath, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
			// Every write is flushed, so the stream's finalizer has nothing to do but close a
			// device that may be gone, which throws on the finalizer thread; its handle closes it.
			GC.SuppressFinalize(m_oFile);
			m_oReader = new Thread(ReadLoop);
			m_oReader.IsBackground = true;
			m_oReader.Name = "hidraw reader";
			m_oReader.Start();
		}

		/// <summary>
		/// Adds up, for each report ID, the bits of its input and of its output items, and gives
		/// the largest of each. Only short items are read; long items are stepped over.
		/// </summary>
		public static void ReportBits(byte[] arrDescriptor, out int nInBits, out int nOutBits)
		{
			Dictionary<int, int> inBits = new Dictionary<int, int>();
			Dictionary<int, int> outBits = new Dictionary<int, int>();
			int nSize = 0, nCount = 0, nId = 0;
			nInBits = nOutBits = 0;

			int i = 0;
			while (i < arrDescriptor.Length)
			{
				byte prefix = arrDescriptor[i];
				if (prefix == 0xFE)
				{
					// Long item: its data size is in the next byte, then a tag byte.
					i += (i + 1 < arrDescriptor.Length ? arrDescriptor[i + 1] : 0) + 3;
					continue;
				}
				int len = (prefix & 3) == 3 ? 4 : (prefix & 3);
				uint value = 0;
				for (int n = 0; n < len && i + 1 + n < arrDescriptor.Length; n++)
					value |= (uint)arrDescriptor[i + 1 + n] << (8 * n);
				i += 1 + len;

				switch (prefix & 0xFC)
				{
					case 0x74: nSize = (int)value; break;		// Report Size
					case 0x94: nCount = (int)value; break;		// Report Count
					case 0x84: nId = (int)value; break;			// Report ID
					case 0x80: Add(inBits, nId, nSize * nCount, ref nInBits); break;		// Input
					case 0x90: Add(outBits, nId, nSize * nCount, ref nOutBits); break;	// Output
				}
			}
		}

		private static void Add(Dictionary<int, int> bits, int nId, int nBits, ref int nMax)
		{
			int nOld;
			bits.TryGetValue(nId, out nOld);
			bits[nId] = nOld + nBits;
			nMax = Math.Max(nMax, bits[nId]);
		}

		/// <summary>
		/// Reads one input report at a time. hidraw gives the report without the ID byte when
		/// the device has no numbered reports, so a 0 is put in front of it, as Windows does.
		/// </summary>
		private void ReadLoop()
		{
			while (!m_bDisposed)
			{
				byte[] arrData = new byte[InputReportLength];
				try
				{
					int nGot = 1;
					while (nGot < arrData.Length)
					{
						int n = m_oFile.Read(arrData, nGot, arrData.Length - nGot);
						if (n <= 0)
							throw new IOException("end of device");
						nGot += n;
					}
				}
				catch (Exception)
				{
					if (!m_bDisposed && DeviceRemoved != null)
						DeviceRemoved(this, EventArgs.Empty);
					return;
				}

				// A read that was under way when the device was disposed hands nothing on.
				if (m_bDisposed)
					return;
				InputReport oInRep = CreateInputReport();
				oInRep.SetData(arrData);
				HandleDataReceived(oInRep);
			}
		}

		protected virtual void HandleDataReceived(InputReport oInRep)
		{
		}

		/// <summary>
		/// Writes the whole output report, report ID byte first.
		/// </summary>
		protected void Write(OutputReport oOutRep)
		{
			try
			{
				m_oFile.Write(oOutRep.Buffer, 0, oOutRep.BufferLength);
				m_oFile.Flush();
			}
			catch (Exception ex)
			{
				throw HIDDeviceException.GenerateError(ex.Message);
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool bDisposing)
		{
			m_bDisposed = true;
			if (bDisposing && m_oFile != null)
			{
				try
				{
					m_oFile.Dispose();
				}
				catch (IOException)
				{
				}
			}
		}
	}
}
