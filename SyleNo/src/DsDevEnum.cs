/*
 * Lists the Windows devices of one setup class or interface GUID through the SetupAPI wrappers in
 * DsSetupApi, turning each into a DsDevCore-derived object that is appended to the caller's list.
 * EnumDevices opens a device information set and walks it by index, either as devices or as
 * interfaces. It fills each object's SPDRP block through three property readers, which decode a
 * DWORD, a single string or a null-separated string list from a 512-byte buffer. In device mode it
 * also reads the instance ID, bus relations, the device's registry key path and values below it,
 * and optionally the compatible driver list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Runtime.InteropServices;
using LvLogger;
using Microsoft.Win32;

namespace SyleNo
{
	/// <summary>
	/// Enumeration class for all devices.
	/// </summary>
	public static class DsDevEnum
	{
		/// <summary>
		/// ReadRegKey hands this back through rootKey when a key name lies under "\MACHINE\SYSTEM";
		/// this class only reads it.
		/// </summary>
		public static IntPtr HKEY_LOCAL_MACHINE;
		/// <summary>
		/// ReadRegKey hands this back for key names under "\MACHINE\USER\".
		/// </summary>
		public static IntPtr HKEY2;


		#region Explicit helper methods
		/// <summary>
		/// Assembles the four returned bytes little-endian, so bytes 0x10, 0x02, 0x00, 0x00 give 16
		/// + 2*256 = 528. A failed call returns 0, which looks the same as a stored zero.
		/// </summary>
		private static UInt32 GetDevREG_DWORD([In]IntPtr deviceInfoSet, [In] ref DsSetupApi.SP_DEVINFO_DATA deviceInfoData, [In] UInt32 property)
            {
                UInt32 BufferSize;
                BufferSize = 512;
                byte[] PropertyValueBuffer = new byte[ (int)BufferSize];
                UInt32 _uintReturn = 0;
                if (DsSetupApi.SetupDiGetDeviceRegistryProperty(deviceInfoSet, ref deviceInfoData, property,
                    out BufferSize, PropertyValueBuffer, BufferSize, out BufferSize))
                {
                    _uintReturn = PropertyValueBuffer[0] + (UInt32)PropertyValueBuffer[1] * (UInt32)256 + (UInt32)PropertyValueBuffer[2] *
                        (UInt32)256 * (UInt32)256 + PropertyValueBuffer[3] * (UInt32)256 * (UInt32)256 * (UInt32)256;
                }
                return _uintReturn;
            }

            /// <summary>
            /// Decodes the property with the ANSI code page of the current culture. Returns an
            /// empty string when the call fails, which includes a value needing more than the
            /// 512-byte buffer.
            /// </summary>
            private static string GetDevREG_SZ([In] IntPtr deviceInfoSet, [In] ref DsSetupApi.SP_DEVINFO_DATA deviceInfoData, [In] UInt32 property)
            {
                Encoding Enc = Encoding.GetEncoding(System.Globalization.CultureInfo.CurrentCulture.TextInfo.ANSICodePage);
                UInt32 BufferSize;
                BufferSize = 512;
                byte[] PropertyValueBuffer = new byte[(int)BufferSize];
                var _strReturn = string.Empty;

                if (DsSetupApi.SetupDiGetDeviceRegistryProperty(deviceInfoSet, ref deviceInfoData, property,
                    out BufferSize, PropertyValueBuffer, BufferSize, out BufferSize))
                {
                    // The call writes the stored byte count back into BufferSize, and the last
                    // byte, the terminating null, is left out: "ABCD" plus its null reports 5 and
                    // decodes 4 bytes.
                    _strReturn = Enc.GetString(PropertyValueBuffer, 0, (int)BufferSize - 1);
                }
                return _strReturn;
            }

            /// <summary>
            /// Splits the decoded text at each null and drops empty pieces, so "A\0B\0\0" (size 5,
            /// decoded as "A\0B\0") yields {"A", "B"}. The result is an empty array, never null,
            /// when the call fails.
            /// </summary>
            private static string[] GetDevREG_MULTI_SZ([In] IntPtr deviceInfoSet, [In] ref DsSetupApi.SP_DEVINFO_DATA deviceInfoData, [In] UInt32 property)
            {
                Encoding Enc = Encoding.GetEncoding(System.Globalization.CultureInfo.CurrentCulture.TextInfo.ANSICodePage);
                UInt32 BufferSize;
                BufferSize = 512;
                byte[] PropertyValueBuffer = new byte[(int)BufferSize];
                string[] _strReturn = new string[0];

                if (DsSetupApi.SetupDiGetDeviceRegistryProperty(deviceInfoSet, ref deviceInfoData, property,
                    out BufferSize, PropertyValueBuffer, BufferSize, out BufferSize))
                {
                    var temp = Enc.GetString(PropertyValueBuffer, 0, (int)BufferSize - 1);
                    foreach (string str in temp.Split(new char[] { '\x0' }))
                    {
                        if (!String.IsNullOrEmpty(str))
                        {
                            Array.Resize(ref _strReturn, (_strReturn.Length) + 1);
                            _strReturn[_strReturn.Length - 1] = str;
                        }
                    }
                }
                return _strReturn;
            }

            /// <summary>
            /// Uses option value 32 when flBusOnly is true and 8 otherwise. The size query runs
            /// first so the buffer holds the whole list. A failed query or a zero size returns null
            /// rather than an empty array, so callers must test for null.
            /// </summary>
            public static string[] DiGetRelations(string devInst, bool flBusOnly)
            {
                UInt32 dwOpts;

                dwOpts = (uint)(flBusOnly == false ? 8 : 32);
                UInt32 pullSize;
                if ((DsSetupApi.CM_Get_Device_ID_List_Size(out pullSize, devInst, dwOpts) == 0) && (pullSize > 0))
                {
                    var pBuffer = new byte[(int)pullSize];
                    DsSetupApi.CM_Get_Device_ID_List(devInst, pBuffer, pullSize, dwOpts);
                    return BytesToStrArray(pBuffer);
                }
                else
                    return null;
            }

            /// <summary>
            /// Each null closes the current string and moves startIndex past it. A null met where
            /// no characters have gathered, such as the double null ending a list, stops the scan.
            /// For "AB\0C\0\0" the result is {"AB", "C"}. Bytes after the last null are never
            /// returned.
            /// </summary>
            public static string[] BytesToStrArray(byte[] Buffer)
            {
                var startIndex = 0;
                var _objReturn = new List<string>();

                for (var count_x = 0; count_x < Buffer.Length; count_x++)
                {
                    if (Buffer[count_x] == 0)
                    {
                        // We have a null
                        if (startIndex < count_x)
                        {
                            _objReturn.Add(Encoding.ASCII.GetString(Buffer, startIndex, count_x - startIndex));
                            startIndex = count_x + 1;
                        }
                        else
                            break;
                    }
                }
                return _objReturn.ToArray();
            }

            /// <summary>
            /// ZwQueryKey is called first without a buffer to learn the size, then with a buffer
            /// two bytes larger. The first four bytes of the result are skipped and the rest is
            /// decoded as UTF-16.
            /// </summary>
            public static string ReadRegKey([In]IntPtr keyHandle, out IntPtr rootKey)
            {
                uint PrecedingLength = 0;
                DsSetupApi.ZwQueryKey(keyHandle, 3, 0, 0, ref PrecedingLength);
                uint TotalLength = PrecedingLength + 2;
                byte[] InformationBuffer = new byte[(int)TotalLength];
                DsSetupApi.ZwQueryKey(keyHandle, 3, InformationBuffer, TotalLength, ref TotalLength);
                string keyName = Encoding.Unicode.GetString(InformationBuffer, 4, (int)TotalLength - 4);
                rootKey = IntPtr.Zero;

                // Both checks need exactly nine characters before the marker. Substring(18) drops
                // those nine plus "\MACHINE\", so nine characters followed by "\MACHINE\SYSTEM\X"
                // become "SYSTEM\X".
                if (keyName.IndexOf("\\MACHINE\\SYSTEM") == 9)
                {
                    rootKey = HKEY_LOCAL_MACHINE;
                    return keyName.Substring(18);
                }
                if (keyName.IndexOf("\\MACHINE\\USER\\") == 9)
                {
                    rootKey = HKEY2;
                    // Substring(15) starts inside "MACHINE", at "NE\USER\…", so cutting after its
                    // first backslash leaves a path beginning "USER\". Other names come back whole
                    // with rootKey left as IntPtr.Zero.
                    var userKeyPath = keyName.Substring(15);
                    return userKeyPath.Substring(userKeyPath.IndexOf('\\') + 1);
                }
                return keyName;
            }
             #endregion


			/// <summary>
			/// Returns how many entries this call appended, not the list's total; existing entries
			/// stay in the list. onlyPresent and isdevInterface choose the query flags, isDevice
			/// chooses a device walk or an interface walk, and driverInfo adds compatible drivers.
			/// An invalid set handle returns 0 and leaves the list untouched.
			/// </summary>
			public static int EnumDevices<T> (List<T> devList, Guid guidToCheck, bool onlyPresent, bool isDevice, bool isdevInterface, bool driverInfo) where T : DsDevCore, new()
			{
				var count = devList.Count;

				
				uint Flags = 0;
				if (onlyPresent)
				{
					Flags = DsSetupApi.DIGCF_PRESENT;
				}

				if (isdevInterface)
				{
					Flags |= DsSetupApi.DIGCF_DEVICEINTERFACE;
				}

				// Chiama il GUID, in funzione dei flag selezionati.
				IntPtr hDevInfo = DsSetupApi.SetupDiGetClassDevs(ref guidToCheck, 0, 0, Flags);

				if (hDevInfo == DsSetupApi.INVALID_HANDLE_VALUE)
				{
					return 0;
				}

				var devInfoData = new DsSetupApi.SP_DEVINFO_DATA();
				devInfoData.cbSize = (uint)Marshal.SizeOf(devInfoData);

				var interfaceData = new DsSetupApi.SP_DEVICE_INTERFACE_DATA();
				interfaceData.cbSize = Marshal.SizeOf(interfaceData);

				var SPDID_DETAIL = new DsSetupApi.SP_DEVICE_INTERFACE_DETAIL_DATA();
				{
                    // cbSize must be the size of the struct's fixed part for the process bitness:
                    // 8 in a 64-bit process, 5 in a 32-bit one. It is not the size of the managed
                    // struct.
                    SPDID_DETAIL.cbSize = (uint)(4 + (IntPtr.Size == 8 ? 4 : 1));
					SPDID_DETAIL.DevicePath = new string ('\x0', 512);

				}


				IntPtr devicePathOffset = Marshal.OffsetOf(typeof(DsSetupApi.SP_DEVICE_INTERFACE_DETAIL_DATA), "DevicePath");
				// Byte size passed to every detail call: the offset of DevicePath plus 512
				// characters. For example, a 4-byte offset with 2-byte characters gives 4 + 1024 =
				// 1028.
				var detailDataSize = devicePathOffset.ToInt32() + ((Marshal.SystemDefaultCharSize) * (512));

				uint memberIndex = 0;
				var instanceIdBuffer = new byte[256];
				if (isDevice)
				{
					// Loops until SetupDiEnumDeviceInfo returns false. memberIndex also serves as
					// the interface index further down.
					while (DsSetupApi.SetupDiEnumDeviceInfo(hDevInfo, memberIndex, ref devInfoData))
					{
						var dev = new T();

						dev.SPDRP.Address = GetDevREG_DWORD(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_ADDRESS);
						dev.SPDRP.BusNumber = GetDevREG_DWORD(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_BUSNUMBER);
						dev.SPDRP.Capabilities = GetDevREG_DWORD(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_CAPABILITIES);
						dev.SPDRP.Characteristics = GetDevREG_DWORD(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_CHARACTERISTICS);
						dev.SPDRP.Class = GetDevREG_SZ(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_CLASS);
						dev.SPDRP.ClassGuid = GetDevREG_SZ(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_CLASSGUID);
						dev.SPDRP.CompatibleIds = GetDevREG_MULTI_SZ(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_COMPATIBLEIDS);
						dev.SPDRP.ConfigFlags = GetDevREG_DWORD(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_CONFIGFLAGS);
						dev.SPDRP.DeviceDesc = GetDevREG_SZ(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_DEVICEDESC);
						dev.SPDRP.DevType = GetDevREG_DWORD(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_DEVTYPE);
						dev.SPDRP.Driver = GetDevREG_SZ(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_DRIVER);
						dev.SPDRP.EnumeratorName = GetDevREG_SZ(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_ENUMERATOR_NAME);
						dev.SPDRP.Exclusive = GetDevREG_DWORD(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_EXCLUSIVE);
						dev.SPDRP.FriendlyName = GetDevREG_SZ(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_FRIENDLYNAME);
						dev.SPDRP.HardwareId = GetDevREG_MULTI_SZ(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_HARDWAREID);
						dev.SPDRP.InstallState = GetDevREG_DWORD(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_INSTALL_STATE);
						dev.SPDRP.LegacyBusType = (DsSetupApi.INTERFACE_TYPE)GetDevREG_DWORD(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_LEGACYBUSTYPE);
						dev.SPDRP.LocationInformation = GetDevREG_SZ(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_LOCATION_INFORMATION);
						dev.SPDRP.LocationPaths = GetDevREG_MULTI_SZ(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_LOCATION_PATHS);
						dev.SPDRP.LowerFilters = GetDevREG_MULTI_SZ(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_LOWERFILTERS);
						dev.SPDRP.Mfg = GetDevREG_SZ(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_MFG);
						dev.SPDRP.PhysicalDeviceObjectName = GetDevREG_SZ(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_PHYSICAL_DEVICE_OBJECT_NAME);
						dev.SPDRP.RemovalPolicy = GetDevREG_DWORD(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_REMOVAL_POLICY);
						dev.SPDRP.RemovalPolicyHwDefault = GetDevREG_DWORD(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_REMOVAL_POLICY_HW_DEFAULT);
						dev.SPDRP.RemovalPolicyOverride = GetDevREG_DWORD(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_REMOVAL_POLICY_OVERRIDE);
						dev.SPDRP.SecuritySds = GetDevREG_SZ(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_SECURITY_SDS);
						dev.SPDRP.Service = GetDevREG_SZ(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_SERVICE);
						dev.SPDRP.UiNumber = GetDevREG_DWORD(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_UI_NUMBER);
						dev.SPDRP.UiNumberDescFormat = GetDevREG_SZ(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_UI_NUMBER_DESC_FORMAT);
						dev.SPDRP.UpperFilters = GetDevREG_MULTI_SZ(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_UPPERFILTERS);
						// Holds the queried GUID, not the ClassGuid property read above.
						dev.GuidClass = guidToCheck;

						if (DsSetupApi.SetupDiGetDeviceInstanceId(hDevInfo, ref devInfoData, instanceIdBuffer, 256, out var instanceIdLength))
						{
							// The reported length counts the terminating null, which is dropped.
							// BusRelations uses the bus-only option and may be null.
							dev.InstanceId = Encoding.ASCII.GetString(instanceIdBuffer, 0, instanceIdLength - 1);
							dev.BusRelations = DiGetRelations(dev.InstanceId, true);
							dev.DevInst = devInfoData.DevInst;
						}
						// RegKey, DevicePath and PortName are set only when a key handle comes
						// back.
						var ptrDevKey = DsSetupApi.SetupDiOpenDevRegKey(hDevInfo, ref devInfoData, 1, 0, 1, 1);

						if (ptrDevKey != DsSetupApi.INVALID_HANDLE_VALUE)
						{
							IntPtr valueRootKey;
							// The root handle from ReadRegKey is unused: both values are read by
							// path under HKEY_LOCAL_MACHINE after the key is closed.
							// Registry.GetValue gives null for a missing key and String.Empty for
							// a missing value.
							dev.RegKey = ReadRegKey(ptrDevKey, out valueRootKey);
							DsSetupApi.RegCloseKey(ptrDevKey);
							dev.DevicePath = (string)Registry.GetValue("HKEY_LOCAL_MACHINE\\" + dev.RegKey, "SymbolicName", String.Empty);
							dev.PortName = (string)Registry.GetValue("HKEY_LOCAL_MACHINE\\" + dev.RegKey, "PortName", String.Empty);
						}

						// Takes the interface at the same index as the device. A successful detail
						// call replaces the SymbolicName-based DevicePath, and the short-circuit
						// means the detail call runs only after the interface is found.
						if (isdevInterface && DsSetupApi.SetupDiEnumDeviceInterfaces(hDevInfo, 0, ref guidToCheck, memberIndex, ref interfaceData) &&
								DsSetupApi.SetupDiGetDeviceInterfaceDetail(hDevInfo, ref interfaceData, ref SPDID_DETAIL, detailDataSize, out var buffLength, IntPtr.Zero))
						{
							dev.DevicePath = SPDID_DETAIL.DevicePath;
						}

						// Each compatible driver's ToString text is added until
						// SetupDiEnumDriverInfo fails. A failed build is logged, and the device is
						// still added.
						if (driverInfo)
						{
							if (DsSetupApi.SetupDiBuildDriverInfoList(hDevInfo, ref devInfoData, DsSetupApi.DriverType.SPDIT_COMPATDRIVER))
							{
								var data = new DsSetupApi.SP_DRVINFO_DATA();

								data.Size = Marshal.SizeOf(data);
								uint driverIndex = 0;
								while (DsSetupApi.SetupDiEnumDriverInfo(hDevInfo, ref devInfoData, DsSetupApi.DriverType.SPDIT_COMPATDRIVER, driverIndex, ref data))
								{
									dev.DeviceDriver.Add(data.ToString());
									driverIndex++;
								}
							}
							else
							{
								Logger.ResultOfApiCall("SetupDiBuildDriverInfoList");
							}
						}
						devList.Add (dev);

						memberIndex++;
					}
					Marshal.GetLastWin32Error();
				}
				else
				{
					// Interface mode follows interface indices and reads device info at the same
					// index for the property calls; that call's result is not tested.
					while (DsSetupApi.SetupDiEnumDeviceInterfaces(hDevInfo, 0, ref guidToCheck, memberIndex, ref interfaceData))
					{

						DsSetupApi.SetupDiEnumDeviceInfo(hDevInfo, memberIndex, ref devInfoData);
						DsSetupApi.SetupDiGetDeviceInterfaceDetail(hDevInfo, ref interfaceData, ref SPDID_DETAIL, detailDataSize, out var requiredSize, IntPtr.Zero);

						// Entries are made only when the detail call reports a nonzero size.
						// Unlike device mode, these entries get no GuidClass, InstanceId,
						// BusRelations, DevInst, RegKey or PortName.
						if (requiredSize != 0)
						{
							var dev = new T();
							dev.SPDRP.Address = GetDevREG_DWORD(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_ADDRESS);
							dev.SPDRP.BusNumber = GetDevREG_DWORD(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_BUSNUMBER);
							dev.SPDRP.Capabilities = GetDevREG_DWORD(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_CAPABILITIES);
							dev.SPDRP.Characteristics = GetDevREG_DWORD(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_CHARACTERISTICS);
							dev.SPDRP.Class = GetDevREG_SZ(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_CLASS);
							dev.SPDRP.ClassGuid = GetDevREG_SZ(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_CLASSGUID);
							dev.SPDRP.CompatibleIds = GetDevREG_MULTI_SZ(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_COMPATIBLEIDS);
							dev.SPDRP.ConfigFlags = GetDevREG_DWORD(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_CONFIGFLAGS);
							dev.SPDRP.DeviceDesc = GetDevREG_SZ(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_DEVICEDESC);
							dev.SPDRP.DevType = GetDevREG_DWORD(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_DEVTYPE);
							dev.SPDRP.Driver = GetDevREG_SZ(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_DRIVER);
							dev.SPDRP.EnumeratorName = GetDevREG_SZ(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_ENUMERATOR_NAME);
							dev.SPDRP.Exclusive = GetDevREG_DWORD(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_EXCLUSIVE);
							dev.SPDRP.FriendlyName = GetDevREG_SZ(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_FRIENDLYNAME);
							dev.SPDRP.HardwareId = GetDevREG_MULTI_SZ(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_HARDWAREID);
							dev.SPDRP.InstallState = GetDevREG_DWORD(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_INSTALL_STATE);
							dev.SPDRP.LegacyBusType = (DsSetupApi.INTERFACE_TYPE)GetDevREG_DWORD(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_LEGACYBUSTYPE);
							dev.SPDRP.LocationInformation = GetDevREG_SZ(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_LOCATION_INFORMATION);
							dev.SPDRP.LocationPaths = GetDevREG_MULTI_SZ(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_LOCATION_PATHS);
							dev.SPDRP.LowerFilters = GetDevREG_MULTI_SZ(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_LOWERFILTERS);
							dev.SPDRP.Mfg = GetDevREG_SZ(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_MFG);
							dev.SPDRP.PhysicalDeviceObjectName = GetDevREG_SZ(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_PHYSICAL_DEVICE_OBJECT_NAME);
							dev.SPDRP.RemovalPolicy = GetDevREG_DWORD(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_REMOVAL_POLICY);
							dev.SPDRP.RemovalPolicyHwDefault = GetDevREG_DWORD(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_REMOVAL_POLICY_HW_DEFAULT);
							dev.SPDRP.RemovalPolicyOverride = GetDevREG_DWORD(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_REMOVAL_POLICY_OVERRIDE);
							dev.SPDRP.SecuritySds = GetDevREG_SZ(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_SECURITY_SDS);
							dev.SPDRP.Service = GetDevREG_SZ(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_SERVICE);
							dev.SPDRP.UiNumber = GetDevREG_DWORD(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_UI_NUMBER);
							dev.SPDRP.UiNumberDescFormat = GetDevREG_SZ(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_UI_NUMBER_DESC_FORMAT);
							dev.SPDRP.UpperFilters = GetDevREG_MULTI_SZ(hDevInfo, ref devInfoData, DsSetupApi.SPDRP_UPPERFILTERS);

							dev.DevicePath = SPDID_DETAIL.DevicePath;

							if (driverInfo)
							{
								if (DsSetupApi.SetupDiBuildDriverInfoList(hDevInfo, ref devInfoData, DsSetupApi.DriverType.SPDIT_COMPATDRIVER))
								{
									var data = new DsSetupApi.SP_DRVINFO_DATA();

									data.Size = Marshal.SizeOf(data);
									uint driverIndex = 0;
									while (DsSetupApi.SetupDiEnumDriverInfo(hDevInfo, ref devInfoData, DsSetupApi.DriverType.SPDIT_COMPATDRIVER, driverIndex, ref data))
									{
										dev.DeviceDriver.Add(data.ToString());
										driverIndex++;
									}
								}
								else
								{
									Logger.ResultOfApiCall("SetupDiBuildDriverInfoList");
								}
							}
							devList.Add(dev);
						}

						memberIndex++;
					}
					Marshal.GetLastWin32Error();
				}

				
				// The set is destroyed on both paths before the count is returned.
				DsSetupApi.SetupDiDestroyDeviceInfoList(hDevInfo);
				return devList.Count - count;
			}
		}
	}
