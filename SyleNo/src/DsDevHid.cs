/*
 * Describes one HID device and fills in its identity, strings and report capabilities. On Unix,
 * EnumAddons reads these from the hidraw node's sysfs uevent file. Elsewhere it opens DevicePath,
 * queries attributes, preparsed capabilities and the three strings in turn, then closes the
 * handle. ToString shows the FriendlyName set there.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using LvLogger;
using Microsoft.Win32;
using Level=Gurock.SmartInspect.Level;

namespace SyleNo
{
	public class DsDevHid : DsDevCore
	{
		// -- Variabili
		private int _InputReportByteLength;
		private int _OutputReportByteLength;
		private int _FeatureReportByteLength;
		private int _NumberInputButtonCaps;
		private int _NumberInputValueCaps;
		private int _NumberInputDataIndices;
		private int _NumberOutputButtonCaps;
		private int _NumberOutputValueCaps;
		private int _NumberOutputDataIndices;
		private int _NumberFeatureButtonCaps;
		private int _NumberFeatureValueCaps;
		private int _NumberFeatureDataIndices;

		/// <summary>
		/// On Windows, EnumAddons copies these twelve values from HIDP_CAPS. On Unix it sets only
		/// the input and output report lengths, both to 65.
		/// </summary>
		public int InputReportByteLength {
            get { return _InputReportByteLength; }
            set { _InputReportByteLength = value; }
        }

        public int OutputReportByteLength {
            get { return _OutputReportByteLength; }
            set { _OutputReportByteLength = value; }
        }

        public int FeatureReportByteLength {
            get { return _FeatureReportByteLength; }
            set { _FeatureReportByteLength = value; }
        }

        public int NumberInputButtonCaps {
            get { return _NumberInputButtonCaps; }
            set { _NumberInputButtonCaps = value; }
        }

        public int NumberInputValueCaps {
            get { return _NumberInputValueCaps; }
            set { _NumberInputValueCaps = value; }
        }

        public int NumberInputDataIndices {
            get { return _NumberInputDataIndices; }
            set { _NumberInputDataIndices = value; }
        }

        public int NumberOutputButtonCaps {
            get { return _NumberOutputButtonCaps; }
            set { _NumberOutputButtonCaps = value; }
        }

        public int NumberOutputValueCaps {
            get { return _NumberOutputValueCaps; }
            set { _NumberOutputValueCaps = value; }
        }

        public int NumberOutputDataIndices {
            get { return _NumberOutputDataIndices; }
            set { _NumberOutputDataIndices = value; }
        }

        public int NumberFeatureButtonCaps {
            get { return _NumberFeatureButtonCaps; }
            set { _NumberFeatureButtonCaps = value; }
        }

        public int NumberFeatureValueCaps {
            get { return _NumberFeatureValueCaps; }
            set { _NumberFeatureValueCaps = value; }
        }

        public int NumberFeatureDataIndices {
            get { return _NumberFeatureDataIndices; }
            set { _NumberFeatureDataIndices = value; }
        }

		/// <summary>
		/// Falls back to "No name available" when FriendlyName is null or empty.
		/// </summary>
		public override string ToString()
		{
			var _processReturn = string.Empty;

			if (! string.IsNullOrEmpty(FriendlyName))
			{
				_processReturn += FriendlyName;
			}
			else
			{
				_processReturn += "No name available";
			}

			return _processReturn;
		}

		public void EnumAddons()
		{
			if (Environment.OSVersion.Platform == PlatformID.Unix)
			{
				// hidraw: IDs and name from sysfs (HID_ID=0003:000009DA:00000260), reports as on
				// Windows, a report ID byte and 64 data bytes
				var uevent = "/sys/class/hidraw/" + Path.GetFileName(DevicePath) + "/device/uevent";
				// The node name is the last part of DevicePath, so "/dev/hidraw0" reads
				// "/sys/class/hidraw/hidraw0/device/uevent". A missing file gives no lines,
				// leaving Vid, Pid and ProductString as they were.
				foreach (var line in File.Exists(uevent) ? File.ReadAllLines(uevent) : new string[0])
				{
					if (line.StartsWith("HID_ID="))
					{
						// Splits at ':' and drops the first four characters of the second and
						// third fields: for the example above, "000009DA" gives "09DA" and
						// "00000260" gives "0260".
						Vid = line.Split(':')[1].Substring(4);
						Pid = line.Split(':')[2].Substring(4);
					}
					if (line.StartsWith("HID_NAME="))
						ProductString = line.Substring(9);
				}
				// The ?? fallback covers only a null ProductString, giving for example "HID
				// (hidraw0)".
				FriendlyName = (ProductString ?? "HID") + " (" + Path.GetFileName(DevicePath) + ")";
				InputReportByteLength = OutputReportByteLength = 65;
				return;
			}

			DsHidApi.HIDD_ATTRIBUTES HidAttributes;
			HidAttributes = new DsHidApi.HIDD_ATTRIBUTES();

            var Success = false;

			IntPtr preparsedData;

			preparsedData = new IntPtr();
			HidAttributes.Size = Marshal.SizeOf(HidAttributes);

		    // The raw handle value is passed to each HID call via DangerousGetHandle. If the open
		    // fails, HidD_GetAttributes is still called, and the handle is checked only before
		    // closing.
		    var deviceHandle = DsKernel.CreateFile(DevicePath, FileAccess.ReadWrite, FileShare.ReadWrite,  IntPtr.Zero, FileMode.Open,
                DsKernel.FileAttributes.Overlapped, IntPtr.Zero);

			var buildNo = (string)Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion",
				"CurrentBuild", null);

            // The 250 ms wait before the first HID query happens only when the CurrentBuild value
            // is exactly "9600"; a missing value skips it.
            if (buildNo == "9600")
            {
                Thread.Sleep(250);
            }

            Success = DsHidApi.HidD_GetAttributes(deviceHandle.DangerousGetHandle(), ref HidAttributes);

			// If the attribute call fails, no field below changes, but the handle is still closed
			// at the end.
			if (Success)
			{
				// IDs become four-digit upper-case hex, so 0x54C gives "054C".
				Vid = HidAttributes.VendorID.ToString("X4");
				Pid = HidAttributes.ProductID.ToString("X4");
				Version = HidAttributes.VersionNumber;
				Debug.WriteLine("OK : " + DevicePath);
                Success = DsHidApi.HidD_GetPreparsedData(
                    deviceHandle.DangerousGetHandle(), ref preparsedData);
				DsHidApi.HIDP_CAPS Capabilities;
				Capabilities = new DsHidApi.HIDP_CAPS();
				DsHidApi.HidP_GetCaps(preparsedData, ref Capabilities);
				InputReportByteLength = Capabilities.InputReportByteLength;
				OutputReportByteLength = Capabilities.OutputReportByteLength;
				FeatureReportByteLength = Capabilities.FeatureReportByteLength;
				NumberInputButtonCaps = Capabilities.NumberInputButtonCaps;
				NumberInputValueCaps = Capabilities.NumberInputValueCaps;
				NumberInputDataIndices = Capabilities.NumberInputDataIndices;
				NumberOutputButtonCaps = Capabilities.NumberOutputButtonCaps;
				NumberOutputValueCaps = Capabilities.NumberOutputValueCaps;
				NumberOutputDataIndices = Capabilities.NumberOutputDataIndices;
				NumberFeatureButtonCaps = Capabilities.NumberFeatureButtonCaps;
				NumberFeatureValueCaps = Capabilities.NumberFeatureValueCaps;
				NumberFeatureDataIndices = Capabilities.NumberFeatureDataIndices;

				Logger.EnumHid.LogInt(Level.Debug, "InputReportByteLength", InputReportByteLength);
				Logger.EnumHid.LogInt(Level.Debug, "OutputReportByteLength", OutputReportByteLength);
				Logger.EnumHid.LogInt(Level.Debug, "FeatureReportByteLength", FeatureReportByteLength);

				// Each string call gets a fresh 126-byte buffer, room for 63 UTF-16 characters, so
				// a longer earlier string cannot show through. All null characters are then
				// removed.
				var stringBufferLength = 126;
				var buffer = new byte[stringBufferLength];
                if (DsHidApi.HidD_GetManufacturerString(
                    deviceHandle.DangerousGetHandle(), buffer, stringBufferLength))
				{
					Manufacturer = Encoding.Unicode.GetString(buffer).Replace("\0",string.Empty);
				}

				buffer = new byte[stringBufferLength];

				if (DsHidApi.HidD_GetProductString(deviceHandle.DangerousGetHandle(), buffer, stringBufferLength))
				{
					ProductString = Encoding.Unicode.GetString(buffer).Replace("\0", string.Empty);
				}

				buffer = new byte[stringBufferLength];

				if (DsHidApi.HidD_GetSerialNumberString(deviceHandle.DangerousGetHandle(), buffer, stringBufferLength))
				{
					SerialNumberString = Encoding.Unicode.GetString(buffer).Replace("\0", string.Empty);
				}

				// Rebuilt even when a string call failed; the failed parts keep their earlier
				// values.
				FriendlyName = ProductString + " (" + Manufacturer + ")";

                // The preparsed data is freed only after every capability and string read that
                // needs it.
                Success = DsHidApi.HidD_FreePreparsedData(preparsedData);
			}

			if (! deviceHandle.IsInvalid)
			{
				//Closing
				deviceHandle.Close();
			}
		}
	}
}
