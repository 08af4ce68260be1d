/*
 * Runs the dialog where a project's device and its data source are chosen and set up. For an
 * existing device, the constructor matches the device to one of the usable device DLLs, fills the
 * Device tab and shows one source tab per source the device offers. It then enumerates ports,
 * loads stored settings and selects the active source. For a new device only the DLL list is
 * filled, and DeviceSelectSelectionChanged builds the device instance when the user picks one.
 * Control events write straight into the source objects found by GetSource, while the Tab* methods
 * copy source state back into the controls with their handlers detached; ButtonOkClick creates the
 * records for a new device, records the chosen source from the selected tab and saves the source
 * settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using SyleNo;
using LvLogger;
using SolsaFen.Database;
using SolsaFen.Device;

namespace BranoNex.Dialogs {
    public partial class DeviceDialog : Form {
        #region properties

        /// <summary>
        /// Device DLL descriptions offered in DeviceSelect; each node's Tag holds one of these
        /// objects, and ButtonOkClick temporarily changes DeviceDatabaseId on the selected one
        /// before restoring it.
        /// </summary>
        public List<DeviceToFile>        UsableDevices { set; get; }
        /// <summary>
        /// Device being edited. For an existing device it is the caller's instance; for a new one
        /// it is replaced on each DLL selection and set to null again when the dialog closes by OK
        /// or Cancel.
        /// </summary>
        public DeviceBase                Device        { set; get; }
        public bool                      NewDevice     { set; get; }
        /// <summary>
        /// Connection string passed to every database call and to DllManager when a device is
        /// instantiated.
        /// </summary>
        public string                    ConnString    { set; get; }
        /// <summary>
        /// Project id returned by DbProject.CreateDevice; it is set only when OK is pressed for a
        /// new device, so callers read it instead of Device, which is null by then.
        /// </summary>
        public int                       NewDeviceProjId { set; get; }

        #endregion

        #region constructor

        // ----------------------------------------------------------------------
        /// <summary>
        /// constructor
        /// </summary>
        public DeviceDialog(List<DeviceToFile> usableDevices, DeviceBase device, bool newDevice, string connString) {
            // Properties are assigned before InitGui because it reads NewDevice. The order below
            // matters: the DLL nodes must exist before ComboSelectDevice can match one,
            // UpdateDevices must refresh the port lists before TabPopulateSourceEnums builds nodes
            // from them, and stored settings must be loaded before TabPopulateSources copies them
            // into the controls. If no DLL matches, the source tab stays disabled as InitGui left
            // it.
            UsableDevices = usableDevices;
            NewDevice     = newDevice;
            ConnString    = connString;
            Device        = device;

            // initialize gui
            this.InitializeComponent();

            // initialize all settings for new device
            InitGui();

            // initialize the device if its not new
            if (newDevice == false) {
                // Fill Combobox with usable DLL's
                ComboInsertDevices();

                // Select device
                if (ComboSelectDevice() == true) {

                    // Populate the device in Device Tab
                    TabPopulateDevice();

                    // enable source panels
                    TabEnableSources();

                    // get all devices for all sources
                    foreach (var source in Device.Sources)
                        source.UpdateDevices(true);

                    // populate nodes in source tab for selected source
                    TabPopulateSourceEnums();

                    // load the source settings from the db
                    DeviceHelper.LoadSourceSettings(ConnString, Device);

                    // populate all sources in the actual source
                    TabPopulateSources();

                    // set active source
                    TabSetActiveSource();
                }

                // Select source tab first
                SectionTab.SelectedTab = SourceTab;
            
            } else {
                // insert usable DLL's to combo box
                ComboInsertDevices();

                // Select device tab because its a new device and there are no sources
                SectionTab.SelectedTab = DeviceTab;
            }
        }

        #endregion

        #region private initialize methods

        // ----------------------------------------------------------------------
        /// <summary>
        /// init Gui for new devices
        /// </summary>
        private void InitGui() {

            // if its a new device select device tab
            if (NewDevice) 
                SectionTab.SelectedTab = DeviceTab;

            // source tab - default disabled
            SourceTab.Enabled             = false;

            // default all sources not visible
            SourceSerial.Visible        = false;
            // Every source tab is hidden here so that TabEnableSources later shows only those the
            // chosen device supports.
            SourceHid.Visible           = false;
            SourceTcp.Visible           = false;
            SourceUdp.Visible           = false;
            SourceWebsite.Visible       = false;
            SourceFile.Visible          = false;
            SourceFileBinary.Visible    = false;

            // select columns width for device select combobox
            DeviceSelect.Nodes.Clear();
            // Column widths are fitted to the combo: at its width of 502 pixels the device column
            // gets 502 - 200 - 5 = 297 pixels and the vendor column 196.
            DeviceSelect.Columns[0].Width.Absolute = DeviceSelect.Width - 200 - 5;
            DeviceSelect.Columns[1].Width.Absolute = 196;
            DeviceSelect.AdvTree.ExpandWidth = 0;
            DeviceSelect.Nodes.Clear();
            // No selection at start, so the null check in ComboSelectDevice tells whether a match
            // was found.
            DeviceSelect.SelectedNode = null;

            // serial tab - column width and device selection
            SerialSelect.Nodes.Clear();
            // The port column is fixed at 51 pixels and the name column takes the rest, 503 - 55 -
            // 5 = 443 pixels at the combo's width.
            SerialSelect.Columns[0].Width.Absolute = 51;
            SerialSelect.Columns[1].Width.Absolute = SerialSelect.Width - 55 - 5;
            SerialSelect.AdvTree.ExpandWidth = 0;
            SerialSelect.Nodes.Clear();
            SerialSelect.SelectedNode = null;

            // hid tab - column width and device selector
            HidSelect.Nodes.Clear();
            // The first HID column holds the "V:... P:..." text built in TabPopulateSourceEnums,
            // hence its wider 96 pixels.
            HidSelect.Columns[0].Width.Absolute = 96;
            HidSelect.Columns[1].Width.Absolute = SerialSelect.Width - 100 - 5;
            HidSelect.AdvTree.ExpandWidth = 0;
            HidSelect.Nodes.Clear();
            HidSelect.SelectedNode = null;
            
            // clear file panel textbox
            FileName.Text = null;           
            // Should clearing raise the TextChanged handlers, the empty name fails File.Exists
            // there, so no source and no Device is touched.
            FileBinaryName.Text = null;           

            // if new device combo is enabled
            DeviceSelect.Enabled = NewDevice;
        }

        #endregion

        #region device methods

        // ----------------------------------------------------------------------
        /// <summary>
        /// insert the device usable dll's into the combo box
        /// </summary>
        private void ComboInsertDevices() {
            // Each usable DLL becomes one node: bold device name in the first column, vendor in
            // the second, and the DeviceToFile itself in Tag, which ComboSelectDevice,
            // DeviceSelectSelectionChanged and ButtonOkClick read back.
            foreach (var dev in UsableDevices) {
                // create node
                var node = new Node(string.Format("<b>{0}</b>", dev.DeviceName));
                node.Cells.Add(new Cell(dev.DeviceVendor));
                node.Tag = dev;

                // add node
                DeviceSelect.Nodes.Add(node);
            }            
        }

        // ----------------------------------------------------------------------
        /// <summary>
        /// select device from combobox insertion
        /// when device object is not null
        /// </summary>
        private bool ComboSelectDevice() {
            // loop all nodes in device select combobox
            foreach (Node node in DeviceSelect.Nodes)
                if (Device != null && ((DeviceToFile)node.Tag).DeviceGuid == Device.Guid) {
                    // The match is by Guid and the first matching node wins; a null Device matches
                    // nothing.
                    DeviceSelect.SelectedNode = node;
                    Logger.Device.LogVerbose("ComboSelectDevice - Device Select Done : " + Device.Title);
                    break;
                }

            // False when Device is null or no DLL carries its Guid; the constructor then skips all
            // tab population.
            if (DeviceSelect.SelectedNode == null) {
                Logger.Device.LogWarning("Device DLL not found");
                return false;
            }

            return true;
        }

        #endregion

        #region tab population methods

        // ----------------------------------------------------------------------
        /// <summary>
        /// populate Device tab
        /// </summary>
        private void TabPopulateDevice() {
            DevName.Text = Device.Title;
            DevDescription.Text = Device.Description;
            DevVendor.Text = Device.Vendor;
            DevChannels.Text = Device.ChannelCount.ToString(CultureInfo.InvariantCulture);
            // A device without sensors shows "Zero Sensor" instead of 0; any other count is shown
            // as a number.
            DevSensors.Text = Device.Sensors.Count == 0 ? "Zero Sensor" : Device.Sensors.Count.ToString(CultureInfo.InvariantCulture);
            DevDeveloper.Text = Device.Developer;
            DevVersion.Text = Device.Version;
            DevPicture.Image = Device.Image;
        }

        // ----------------------------------------------------------------------
        /// <summary>
        /// enable source panels
        /// </summary>
        private void TabEnableSources() {
            // check for serial source available
            var src = Device.Sources.Find(x => x.GetType() == typeof(DsSerial));
            // Each lookup matches the exact runtime type, so a subclass of one of these source
            // types would not show its tab.
            if (src != null) 
                SourceSerial.Visible = true;

            // check for hid source available
            src = Device.Sources.Find(x => x.GetType() == typeof(DsHid));
            if (src != null)
                SourceHid.Visible = true;

            // check for tcp source available
            src = Device.Sources.Find(x => x.GetType() == typeof(DsTcpClient));
            if (src != null)
                SourceTcp.Visible = true;

            // check for udp source available
            src = Device.Sources.Find(x => x.GetType() == typeof(DsUdpReceiver));
            if (src != null)
                SourceUdp.Visible = true;

            // check for file source available
            src = Device.Sources.Find(x => x.GetType() == typeof(DsFile));
            // File and binary sources also preselect their tab; TabSetActiveSource or
            // TabSetActiveSourceNew later override this choice.
            if (src != null) {
                SourceFile.Visible = true;
                SourcePanel.SelectedTab = SourceFile;
            }

            // check for binary file source available
            src = Device.Sources.Find(x => x.GetType() == typeof(DsBinary));
            // The binary check runs after the file check, so its tab wins when a device has both.
            if (src != null) {
                SourceFileBinary.Visible = true;
                SourcePanel.SelectedTab = SourceFileBinary;
            }
            
            // enable source tab
            SourceTab.Enabled = true;
        }
        
        // ----------------------------------------------------------------------
        /// <summary>
        /// populate source device nodes
        /// </summary>
        private void TabPopulateSourceEnums() {
            // populate Serial comboboxes
            var serial = (DsSerial)GetSource(typeof(DsSerial));
            // Rebuilds the serial port list from SerialDevices, which the caller must refresh
            // first with UpdateDevices.
            if (serial != null) {

                // clear all nodes from previous selection
                SerialSelect.Nodes.Clear();

                // loop through all devices
                for (var i = 0; i < serial.SerialDevices.Count; i++) {
                    var node = new Node(string.Format("<b>{0}</b>", serial.SerialDevices[i].PortName));
                    node.Cells.Add(new Cell(serial.SerialDevices[i].ProductString));
                    // Tag stores the index into SerialDevices rather than the device, so
                    // SerialSelectSelectionChanged is only correct while the node list matches the
                    // current SerialDevices; any refresh of that list must be followed by this
                    // method.
                    node.Tag = i;

                    SerialSelect.Nodes.Add(node);
                }
            }

            // populate Hid comboboxes
            var hid = (DsHid)GetSource(typeof(DsHid));
            if (hid != null) {

                // clear all nodes from previous selection
                HidSelect.Nodes.Clear();

                // loop through all devices
                foreach (var device in hid.HidDevices) {
                    // Devices without a product string are left out of the list, so they cannot be
                    // chosen here.
                    if (device.ProductString != null) {
                        var node = new Node(string.Format("<b>V:{0} P:{1}</b>", device.Vid, device.Pid));
                        node.Cells.Add(new Cell(device.FriendlyName));
                        // The device path is the key: TabPopulateSources and
                        // HidSelectSelectionChanged both match HID entries by it.
                        node.Tag = device.DevicePath;

                        HidSelect.Nodes.Add(node);
                    }
                }
            }

            // Setting these boxes raises TcpHostPortTextChanged, which writes the same host and
            // port back to the source.
            var tcpClient = (DsTcpClient)GetSource(typeof(DsTcpClient));
            if (tcpClient != null) {
                TcpClientHost.Text = tcpClient.IpHost;
                TcpClientPort.Text=tcpClient.Port.ToString(CultureInfo.InvariantCulture);
            }
        }

        // ----------------------------------------------------------------------
        /// <summary>
        /// populate source tab
        /// </summary>
        private void TabPopulateSources() {
            // Serial fields and device
            var serial = (DsSerial)GetSource(typeof(DsSerial));
            // Every selection below is made with its change handler detached, so showing the
            // source's values does not write them back into it; for SerialSelect this also stops
            // SerialSelectSelectionChanged from calling this method again.
            if (serial != null) {
                // select port from select box
                if (serial.SerialDevice != null) {
                    // loop through all nodes
                    foreach (Node node in SerialSelect.Nodes) {
                        // find serial device in node list
                        if (!node.Text.Replace("<b>", string.Empty).Replace("</b>", string.Empty).ToLower().Equals(serial.SerialDevice.PortName.ToLower()))
                            continue;

                        // temporarily remove event handler
                        SerialSelect.SelectionChanged -= SerialSelectSelectionChanged;

                        SerialSelect.SelectedNode = node;

                        // add event handler
                        SerialSelect.SelectionChanged += SerialSelectSelectionChanged;
                        break;
                    }

                    // select baudrate from select box
                    foreach (ComboItem item in SerialBaud.Items) {
                        // Item values are the baud rates as strings; a rate that is not among the
                        // 15 listed leaves the previous baud selection in place.
                        if (serial.Baudrate != Int32.Parse((String)item.Value)) continue;

                        // temporarily remove event handler
                        SerialBaud.SelectedIndexChanged -= SerialBaudSelectedIndexChanged;
                        SerialBaud.SelectedItem = item;
                        
                        // add event handler
                        SerialBaud.SelectedIndexChanged += SerialBaudSelectedIndexChanged;
                        break;
                    }

                    // select databits from select box
                    SerialDatabits.SelectedIndexChanged -= SerialDatabitsSelectedIndexChanged;
                    // Data bits map straight to an index because the items run from 5 to 8: 8 data
                    // bits selects Items[8 - 5] = Items[3]. A value outside 5 to 8 gives an index
                    // out of range.
                    SerialDatabits.SelectedItem = SerialDatabits.Items[serial.DataBits - 5];
                    SerialDatabits.SelectedIndexChanged += SerialDatabitsSelectedIndexChanged;

                    // select stoptbits from select box
                    SerialStopbits.SelectedIndexChanged -= SerialStopbitsSelectedIndexChanged;
                    // Items are ordered None, One, Two, OnePointFive, matching the StopBits enum
                    // values 0 to 3 stored in their Value strings.
                    switch (serial.StopBits) {
                        case StopBits.None:
                            SerialStopbits.SelectedItem = SerialStopbits.Items[0];
                            break;
                        case StopBits.One:
                            SerialStopbits.SelectedItem = SerialStopbits.Items[1];
                            break;
                        case StopBits.Two:
                            SerialStopbits.SelectedItem = SerialStopbits.Items[2];
                            break;
                        case StopBits.OnePointFive:
                            SerialStopbits.SelectedItem = SerialStopbits.Items[3];
                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                    SerialStopbits.SelectedIndexChanged += SerialStopbitsSelectedIndexChanged;

                    // select parity
                    SerialParity.SelectedIndexChanged -= SerialParitySelectedIndexChanged;
                    // Parity items follow the Parity enum order None, Odd, Even, Mark, Space at
                    // indexes 0 to 4; any other value throws.
                    switch (serial.Parity) {
                        case Parity.None:
                            SerialParity.SelectedItem = SerialParity.Items[0];
                            break;
                        case Parity.Odd:
                            SerialParity.SelectedItem = SerialParity.Items[1];
                            break;
                        case Parity.Even:
                            SerialParity.SelectedItem = SerialParity.Items[2];
                            break;
                        case Parity.Mark:
                            SerialParity.SelectedItem = SerialParity.Items[3];
                            break;
                        case Parity.Space:
                            SerialParity.SelectedItem = SerialParity.Items[4];
                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                    SerialParity.SelectedIndexChanged += SerialParitySelectedIndexChanged;

                    // select dtr
                    SerialDtr.CheckedChanged -= SerialDtrCheckedChanged;
                    SerialDtr.Checked = serial.Dtr;
                    SerialDtr.CheckedChanged += SerialDtrCheckedChanged;

                    // select rts
                    SerialRts.CheckedChanged -= SerialRtsCheckedChanged;
                    SerialRts.Checked = serial.Rts;
                    SerialRts.CheckedChanged += SerialRtsCheckedChanged;

                    // populate data fields
                    if (serial.SerialDevice != null) {
                        // The outer check already ensures SerialDevice is set here, so these
                        // labels show the chosen port's path, PID and VID.
                        LblSerialPath.Text = serial.SerialDevice.DevicePath;
                        LblSerialPid.Text = serial.SerialDevice.Pid;
                        LblSerialVid.Text = serial.SerialDevice.Vid;
                    }
                } else
                    LvLogger.Logger.Device.LogWarning("No Serial Port set");          
            }

            // Hid fields and device
            var hid = (DsHid) GetSource(typeof (DsHid));
            // HID selection is matched by the device path stored in each node's Tag; a device
            // filtered out for lacking a product string leaves the selector empty, while its
            // labels are still filled below.
            if (hid != null) {
                // select hid from select box
                if (hid.HidDevice != null)
                    // loop through all nodes
                    foreach (Node node in HidSelect.Nodes) {
                        // find hid device in node list
                        if (!node.Tag.Equals(hid.HidDevice.DevicePath))
                            continue;

                        // temporarily remove event handler
                        HidSelect.SelectionChanged -= HidSelectSelectionChanged;

                        HidSelect.SelectedNode = node;

                        // add event handler
                        HidSelect.SelectionChanged += HidSelectSelectionChanged;
                        break;
                    }

                if (hid.HidDevice != null) {
                    LblHidDevPath.Text = hid.HidDevice.DevicePath;
                    LblHidPid.Text = hid.HidDevice.Pid;
                    LblHidVid.Text = hid.HidDevice.Vid;
                } else
                    LvLogger.Logger.Device.LogWarning("No HID USB Port set");          
            }

            // file fields
            var file = (DsFile) GetSource(typeof (DsFile));
            if (file != null) {
                // Only a non-empty stored name is copied into the box; doing so raises
                // FileNameTextChanged, which assigns it to the source again only if the file
                // exists.
                if (!String.IsNullOrEmpty(file.FileName)) {
                    FileName.Text = file.FileName;
                    LvLogger.Logger.Device.LogVerbose("File found : " + file.FileName);
                } else
                    LvLogger.Logger.Device.LogWarning("File not found");
            }

            var binFile = (DsBinary)GetSource(typeof(DsBinary));
            if (binFile != null) {
                if (!String.IsNullOrEmpty(binFile.FileName)) {
                    FileBinaryName.Text = binFile.FileName;
                    LvLogger.Logger.Device.LogVerbose("Binary File found : " + binFile.FileName);
                } else
                    LvLogger.Logger.Device.LogWarning("Binary File not found");
            }

            var tcp = (DsTcpClient)GetSource(typeof(DsTcpClient));
            if (tcp != null) {
                if (!String.IsNullOrEmpty(tcp.IpHost)) 
                    TcpClientHost.Text = tcp.IpHost;
                // Unlike the host, the port box is overwritten with the source's current value
                // even when that value is zero.
                TcpClientPort.Text = tcp.Port.ToString(CultureInfo.InvariantCulture);
            }
        }

        // ----------------------------------------------------------------------
        /// <summary>
        /// set active source tab
        /// </summary>
        private void TabSetActiveSource() {
            // read setting from db
            var source = DbSettings.ReadSetting(ConnString, Device.ProjectId, "SourceClass");

            // The stored "SourceClass" setting wins. Without one, the device's current source type
            // is used, and Type.ToString yields the full name, such as "SyleNo.DsSerial", that the
            // cases below expect.
            if (String.IsNullOrEmpty(source))
                source = Device.SourceUsed.GetType().ToString();

            // An unknown class name matches no case, which leaves the tab chosen by
            // TabEnableSources and the source count text unchanged. Example: a device with 3
            // sources whose active one is serial shows "3 (active : Serial)".
            switch(source) {
                case "SyleNo.DsSerial":
                    SourcePanel.SelectedTab = SourceSerial;
                    DevSourceCount.Text = Device.Sources.Count + " (active : Serial)";
                    break;
                case "SyleNo.DsHid":
                    SourcePanel.SelectedTab = SourceHid;
                    DevSourceCount.Text = Device.Sources.Count + " (active : Hid)";
                    break;
                case "SyleNo.DsTcpClient":
                    SourcePanel.SelectedTab = SourceTcp;
                    DevSourceCount.Text = Device.Sources.Count + " (active : Tcp)";
                    break;
                case "SyleNo.DsUdpReceiver":
                    SourcePanel.SelectedTab = SourceUdp;
                    DevSourceCount.Text = Device.Sources.Count + " (active : Udp)";
                    break;
                case "SyleNo.DsFile":
                    SourcePanel.SelectedTab = SourceFile;
                    DevSourceCount.Text = Device.Sources.Count + " (active : File)";
                    break;
                case "SyleNo.DsBinary":
                    SourcePanel.SelectedTab = SourceFileBinary;
                    DevSourceCount.Text = Device.Sources.Count + " (active : Binary)";
                    break;
            }
        }

        // ----------------------------------------------------------------------
        /// <summary>
        /// set active source tab
        /// </summary>
        private void TabSetActiveSourceNew() {
            // Used for a freshly created device with no stored settings, so it selects the tab of
            // the device's default source and labels the count "Default".
            switch(Device.SourceUsed.GetType().FullName){
                case "SyleNo.DsSerial":
                    SourcePanel.SelectedTab = SourceSerial;
                    DevSourceCount.Text = Device.Sources.Count + " (Default : Serial)";
                    break;
                case "SyleNo.DsHid":
                    SourcePanel.SelectedTab = SourceHid;
                    DevSourceCount.Text = Device.Sources.Count + " (Default : Hid)";
                    break;
                case "SyleNo.DsTcpClient":
                    SourcePanel.SelectedTab = SourceTcp;
                    DevSourceCount.Text = Device.Sources.Count + " (Default : Tcp)";
                    break;
                case "SyleNo.DsUdpReceiver":
                    SourcePanel.SelectedTab = SourceUdp;
                    DevSourceCount.Text = Device.Sources.Count + " (Default : Udp)";
                    break;
                case "SyleNo.DsFile":
                    SourcePanel.SelectedTab = SourceFile;
                    DevSourceCount.Text = Device.Sources.Count + " (Default : File)";
                    break;
                case "SyleNo.DsBinary":
                    SourcePanel.SelectedTab = SourceFileBinary;
                    DevSourceCount.Text = Device.Sources.Count + " (Default : Binary)";
                    break;
            }
        }
        // ----------------------------------------------------------------------
        #endregion
        
        #region gui selection events

        // ----------------------------------------------------------------------
        /// <summary>
        /// Device combobox eventhandler - on change of device selection
        /// Populates Device tab and enables source tabs
        /// 
        /// Remarks: Only if new Device
        /// </summary>
        private void DeviceSelectSelectionChanged(object sender, AdvTreeNodeEventArgs e) {
            // only on new devices
            if (NewDevice == false)
                return;

            // select particular device on combobox
            if (e.Node != null) {
                // The node is read from SelectedNode rather than e.Node; its Tag is the
                // DeviceToFile set by ComboInsertDevices.
                var selDevice = (DeviceToFile)DeviceSelect.SelectedNode.Tag;

                if (selDevice != null) {
                    // create a new device instance for modifieing properties 
                    LvLogger.Logger.Device.EnterMethod("Create new Device Instance");
                    // Every new selection replaces Device with a fresh instance, so source edits
                    // made for a previously picked DLL are discarded.
                    Device = DllManager.GetInstance(selDevice.DeviceAssembly, selDevice.DeviceClassName, ConnString, false);
                    LvLogger.Logger.Device.LogVerbose("Device : {0} - Vendor : {1}", Device.Title, Device.Vendor);

                    // update all sources
                    foreach (var source in Device.Sources)
                        source.UpdateDevices(true);
                    
                    // populate Device Tab
                    TabPopulateDevice();

                    // default disabled
                    SourceTab.Enabled             = false;

                    // default all sources not visible
                    SourceSerial.Visible          = false;
                    // Tabs shown for the previous device are hidden first, so that after
                    // TabEnableSources only the tabs the new device supports are visible.
                    SourceHid.Visible             = false;
                    SourceTcp.Visible             = false;
                    SourceUdp.Visible             = false;
                    SourceWebsite.Visible         = false;
                    SourceFile.Visible            = false;
                    SourceFileBinary.Visible = false;

                    // enable source tabs
                    TabEnableSources();

                    // populate enums for source tab
                    TabPopulateSourceEnums();

                    // Set active source tab
                    TabSetActiveSourceNew();

                    LvLogger.Logger.Device.LeaveMethod("Create new Device Instance");
                }                
            }
        }

        // ----------------------------------------------------------------------
        /// <summary>
        /// on serial device selection changed
        /// </summary>
        private void SerialSelectSelectionChanged(object sender, AdvTreeNodeEventArgs e) {

            // A null node, for instance from clearing the selection, changes nothing.
            if (e.Node != null) {
                var src      = (DsSerial)GetSource(typeof(DsSerial));
                // Tag is the index into SerialDevices set by TabPopulateSourceEnums.
                src.SerialDevice = src.SerialDevices[(int)e.Node.Tag];
                
                // populate Device Tab
                TabPopulateSources();
            }
        }

        // ----------------------------------------------------------------------
        /// <summary>
        /// on baud rate changed
        /// </summary>
        private void SerialBaudSelectedIndexChanged(object sender, EventArgs e) {
            var src = (DsSerial)GetSource(typeof(DsSerial));
            // Value holds the rate as text, so "115200" becomes 115200.
            src.Baudrate = Int32.Parse((string)((ComboItem)SerialBaud.SelectedItem).Value);
        }

        // ----------------------------------------------------------------------
        /// <summary>
        /// on databits changed
        /// </summary>
        private void SerialDatabitsSelectedIndexChanged(object sender, EventArgs e) {
            var src    = (DsSerial)GetSource(typeof(DsSerial));
            // Index 0 is 5 data bits, so index 3 gives 8.
            src.DataBits = SerialDatabits.SelectedIndex + 5;
        }

        // ----------------------------------------------------------------------
        /// <summary>
        /// on stopbits changed
        /// </summary>
        private void SerialStopbitsSelectedIndexChanged(object sender, EventArgs e) {
            var src = (DsSerial)GetSource(typeof(DsSerial));
            var stopbitVal = (string)((ComboItem)SerialStopbits.SelectedItem).Value;
            // Values are numeric strings, and Enum.Parse accepts them as the underlying value, so
            // "3" becomes StopBits.OnePointFive.
            src.StopBits = (StopBits)Enum.Parse(typeof(StopBits), stopbitVal, true);
        }

        // ----------------------------------------------------------------------
        /// <summary>
        /// on parity changed
        /// </summary>
        private void SerialParitySelectedIndexChanged(object sender, EventArgs e) {
            var src    = (DsSerial)GetSource(typeof(DsSerial));
            var parityVal = (string)((ComboItem)SerialParity.SelectedItem).Value;
            // Values are the enum member names, parsed without regard to case.
            src.Parity = (Parity)Enum.Parse(typeof(Parity), parityVal, true);
        }

        // ----------------------------------------------------------------------
        /// <summary>
        /// on dtr changed
        /// </summary>
        private void SerialDtrCheckedChanged(object sender, EventArgs e) {
            var src     = (DsSerial)GetSource(typeof(DsSerial));
            // Dtr and Rts can only be changed after EnableSettingsChange is ticked, since both
            // checkboxes start disabled.
            src.Dtr     = SerialDtr.Checked;
        }

        // ----------------------------------------------------------------------
        /// <summary>
        /// on rts changed
        /// </summary>
        private void SerialRtsCheckedChanged(object sender, EventArgs e) {
            var src     = (DsSerial)GetSource(typeof(DsSerial));
            src.Rts     = SerialRts.Checked;
        }

        // ----------------------------------------------------------------------
        /// <summary>
        /// auto detect a serial source device
        /// </summary>
        private void AutoDetectSerialClick(object sender, EventArgs e) {
            // get serial source
            var src = (DsSerial)GetSource(typeof(DsSerial));
            
            // create a comparsion port list
            var serialDevicePorts = (from serDev in src.SerialDevices select serDev.PortName).ToList();
            
            // search devices
            src.UpdateDevices(true);

            // clear serial devices and re-populate
            SerialSelect.Nodes.Clear();
            // The port names were captured before UpdateDevices rescanned, so anything not in that
            // snapshot counts as newly attached. Rebuilding the nodes is required because their
            // Tags are indexes into the refreshed list; the call also refills the HID and TCP
            // fields.
            TabPopulateSourceEnums();
            // Selection is cleared so TabPopulateSources can select the node for the detected
            // port.
            SerialSelect.SelectedNode = null;

            // find new detected device
            foreach (var serDev in src.SerialDevices) {
                // Every port missing from the snapshot is assigned in turn, so with two new ports
                // the later one in SerialDevices wins; with none, the previous SerialDevice stays.
                if (!serialDevicePorts.Contains(serDev.PortName))
                    src.SerialDevice = serDev;
            }

            // Populate Serial and Hid Fields
            TabPopulateSources();
        }

        // ----------------------------------------------------------------------
        /// <summary>
        /// on hid device selection changed
        /// </summary>
        private void HidSelectSelectionChanged(object sender, AdvTreeNodeEventArgs e) {

            // HID nodes carry the device path, so the matching device is looked up in HidDevices;
            // if none matches, HidDevice keeps its old value.
            if (e.Node != null) {
                var src = (DsHid)GetSource(typeof(DsHid));

                foreach (var hidDev in src.HidDevices) {
                    if (hidDev.DevicePath == (string)e.Node.Tag) {
                        src.HidDevice = hidDev;    
                        break;
                    }
                }

                // Populate Serial and Hid Fields
                TabPopulateSources();
            }
        }

        // ----------------------------------------------------------------------
        /// <summary>
        /// auto detect a hid source device
        /// </summary>
        private void AutoDetectHidClick(object sender, EventArgs e) {
            // get hid source
            var src = (DsHid)GetSource(typeof(DsHid));

            // create a comparsion port list
            var hidDevicePorts = (from devHid in src.HidDevices select devHid.FriendlyName).ToList();

            // search devices
            src.UpdateDevices(true);

            // clear hid devices and re-populate
            HidSelect.Nodes.Clear();
            // Same flow as AutoDetectSerialClick, but devices are compared by FriendlyName, so a
            // new device that shares a friendly name with an existing one is not detected.
            TabPopulateSourceEnums();
            HidSelect.SelectedNode = null;

            // find new detected device
            foreach (var devHid in src.HidDevices) {
                // As with serial, the last unseen device in HidDevices wins.
                if (!hidDevicePorts.Contains(devHid.FriendlyName))
                    src.HidDevice = devHid;
            }

            // Populate Serial and Hid Fields
            TabPopulateSources();
        }                        

        // ----------------------------------------------------------------------
        /// <summary>
        /// select new file for file source
        /// </summary>
        private void FileNameTextChanged(object sender, EventArgs e) {
            // Quotes are removed so that a path pasted with surrounding quotes still resolves. The
            // source changes only once the text names an existing file, so a partly typed path
            // leaves it alone.
            var filename = FileName.Text.Replace("\"", String.Empty);

            if(File.Exists(filename)) {
                var src = (DsFile)GetSource(typeof(DsFile));
                src.FileName = filename;
            }

        }

        // ----------------------------------------------------------------------
        /// <summary>
        /// select new file for binary file source
        /// </summary>
        private void FileBinaryNameTextChanged(object sender, EventArgs e) {
            // Same rule as FileNameTextChanged, applied to the binary source.
            var filename = FileBinaryName.Text.Replace("\"", String.Empty);

            if (File.Exists(filename)) {
                var src = (DsBinary)GetSource(typeof(DsBinary));
                src.FileName = filename;
            }

        }
        #endregion

        #region private methods

        // ----------------------------------------------------------------------
        /// <summary>
        /// get source for selected tab panel
        /// </summary>
        private DsCore GetSource(Type source) {
            // Matches the exact type and returns null when the device has no source of that type.
            return Device.Sources.FirstOrDefault(t => t.GetType() == source);
        }

        // ----------------------------------------------------------------------
        /// <summary>
        /// set the active source from gui
        /// </summary>
        private void SetActiveSourceFromGui() {
            // Tab indexes follow the order in which the tabs were added to SourcePanel: Serial,
            // Hid, Tcp, Udp, File, Binary, Website. Index 6 (Website) leaves SourceUsed as it was.
            switch (SourcePanel.SelectedTabIndex) {
                case 0:
                    Device.SourceUsed = GetSource(typeof(DsSerial));
                    break;
                case 1:
                    Device.SourceUsed = GetSource(typeof(DsHid));
                    break;
                case 2:
                    Device.SourceUsed = GetSource(typeof(DsTcpClient));
                    break;
                case 3:
                    Device.SourceUsed = GetSource(typeof(DsUdpReceiver));
                    break;
                case 4:
                    Device.SourceUsed = GetSource(typeof(DsFile));
                    break;
                case 5:
                    Device.SourceUsed = GetSource(typeof(DsBinary));
                    break;
                case 6:
                    break;
            }
            

        }

        #endregion

        #region button select events

        // ----------------------------------------------------------------------
        /// <summary>
        /// Button OK - Select this Device for Project
        /// </summary>
        private void ButtonOkClick(object sender, EventArgs e) {
            // Without a chosen DLL there is nothing to save, so the dialog closes as cancelled.
            if (DeviceSelect.SelectedNode == null) {
                Logger.Project.LogWarning("No Device selected in Device Dialog");

                DialogResult = DialogResult.Cancel;
                Close();
                return;
            }

            if (NewDevice && DeviceSelect.SelectedNode != null) {
                var dev = (DeviceToFile)DeviceSelect.SelectedNode.Tag;
                // The DLL's own database id is kept here because the zero-sensor branch below
                // overwrites DeviceDatabaseId with the clone's id for the channel records; it is
                // restored at the end.
                var devdbId = dev.DeviceDatabaseId;
                

                // For a zero-sensor device a copy of the device record is made and its id is
                // passed as the clone id; otherwise -1 marks no clone.
                if (dev.DeviceZeroSensor) 
                    dev.DeviceDatabaseId = DbDevice.CloneDevice(ConnString, dev.DeviceGuid);
                
                // Example: a two-channel DLL with database id 7 that is not zero-sensor creates
                // the project device with device id 7 and clone id -1, then channels 1 and 2, each
                // with its own data table for device 7.
                var projId = DbProject.CreateDevice(ConnString, dev.DeviceName, "Device " + dev.DeviceName, devdbId, dev.DeviceZeroSensor ? dev.DeviceDatabaseId : -1);
                NewDeviceProjId = projId;
                Device.ProjectId = projId;
                Device.DeviceId = devdbId;
                Device.CloneId = dev.DeviceZeroSensor ? dev.DeviceDatabaseId : -1;

                // add source settings to the database
                for (var i = 1; i < dev.DeviceChannel + 1; i++) {
                    // Channels are numbered from 1 to DeviceChannel inclusive; their data tables
                    // go to the clone's id when a clone was made.
                    var dataTlb = DbData.CreateDataTable(ConnString, dev.DeviceDatabaseId, i);
                    DbProject.CreateChannel(ConnString, projId, dev.DeviceDatabaseId, i, dev.DeviceChannel, dataTlb);
                }               
                // Restores the id on the shared DeviceToFile, so the next use of this DLL entry
                // sees the original value.
                dev.DeviceDatabaseId = devdbId;
            }

            // set active source from gui settings
            SetActiveSourceFromGui();

            // save source settings to db
            DeviceHelper.SaveSourceSettingsToDb(ConnString, Device);

            // reset device when its a new one
            if (NewDevice)
                Device = null;

            // For a new device, Device is null at this point, and the caller gets the new record
            // through NewDeviceProjId.
            DialogResult = DialogResult.OK;
            Close();
        }

        // ----------------------------------------------------------------------
        /// <summary>
        /// Button Cancel click
        /// </summary>
        private void ButtonCancelClick(object sender, EventArgs e) {
            // reset device when its a new one
            if (NewDevice)
                Device = null;

            // Cancel saves nothing to the database. An existing device still keeps any edits the
            // handlers already wrote into its source objects, while a new instance is dropped.
            DialogResult = DialogResult.Cancel;
            Close();
        }
        #endregion  

        #region button source click events

        // ----------------------------------------------------------------------
        /// <summary>
        /// Select file for filesource
        /// </summary>
        private void SelectFileClick(object sender, EventArgs e) {
            // Setting FileName.Text raises FileNameTextChanged, which assigns the chosen file to
            // the source; the labels then show its size and dates.
            var dlgOpen = new OpenFileDialog();
            var result = dlgOpen.ShowDialog();

            if (result == DialogResult.OK) {
                FileName.Text = dlgOpen.FileName;
                var file = new FileInfo(dlgOpen.FileName);

                // Size is shown in bytes and megabytes: 3145728 bytes gives "3145728 Bytes  -
                // 3.00 MB", since 3145728 / 1024 / 1024 = 3.
                FileSize.Text = file.Length.ToString(CultureInfo.InvariantCulture)
                                + " Bytes  -  "
                                + ((file.Length / 1024f) / 1024f).ToString("0.00 MB");
                // Dates are formatted with the invariant culture, so the display does not depend
                // on the user's regional settings.
                FileCreateDate.Text = File.GetCreationTime(dlgOpen.FileName).ToString(CultureInfo.InvariantCulture);
                FileLastModified.Text = File.GetLastWriteTime(dlgOpen.FileName).ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Same flow as SelectFileClick, for the binary source; FileBinaryNameTextChanged stores
        /// the path.
        /// </summary>
        private void SelectBinaryFile_Click(object sender, EventArgs e) {
            var dlgOpen = new OpenFileDialog();
            var result = dlgOpen.ShowDialog();

            if (result == DialogResult.OK) {
                FileBinaryName.Text = dlgOpen.FileName;
                var file = new FileInfo(dlgOpen.FileName);

                FileBinarySize.Text = file.Length.ToString(CultureInfo.InvariantCulture)
                                + " Bytes  -  "
                                + ((file.Length / 1024f) / 1024f).ToString("0.00 MB");
                FileBinaryCreateDate.Text = File.GetCreationTime(dlgOpen.FileName).ToString(CultureInfo.InvariantCulture);
                FileBinaryLastModified.Text = File.GetLastWriteTime(dlgOpen.FileName).ToString(CultureInfo.InvariantCulture);
            }
        }

        // ----------------------------------------------------------------------
        /// <summary>
        /// Set host and port for tcp client
        /// </summary>
        private void TcpHostPortTextChanged(object sender, EventArgs e) {
            var src = (DsTcpClient)GetSource(typeof(DsTcpClient));
            
            // An empty host box keeps the source's previous host rather than clearing it.
            if (!String.IsNullOrEmpty(TcpClientHost.Text))
                src.IpHost = TcpClientHost.Text;

            if (!String.IsNullOrEmpty(TcpClientPort.Text)) {
                // Non-digit characters are stripped from the port text. Setting Text raises
                // TextChanged again, but the second pass finds only digits. If nothing is left,
                // or the digit run is too long for an int, the port keeps its previous value.
                TcpClientPort.Text = new string(TcpClientPort.Text.Where(Char.IsDigit).ToArray());
                int port;
                if (Int32.TryParse(TcpClientPort.Text, out port))
                    src.Port = port;
            }
        }
        #endregion

        #region checkbox events

        // ----------------------------------------------------------------------
        /// <summary>
        /// Checkbox setting change checked checnge
        /// </summary>
        private void EnableSettingsChangeCheckedChanged(object sender, EventArgs e) {
            // The six serial settings start disabled in InitializeComponent, and this checkbox is
            // the only switch for them; unticking it locks them again without undoing changes
            // already written to the source.
            SerialBaud.Enabled = EnableSettingsChange.Checked;
            SerialDatabits.Enabled = EnableSettingsChange.Checked;
            SerialStopbits.Enabled = EnableSettingsChange.Checked;
            SerialParity.Enabled = EnableSettingsChange.Checked;
            SerialDtr.Enabled = EnableSettingsChange.Checked;
            SerialRts.Enabled = EnableSettingsChange.Checked;
        }

        #endregion

    }
}
