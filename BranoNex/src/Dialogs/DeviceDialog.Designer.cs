namespace BranoNex.Dialogs {
    partial class DeviceDialog {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            DevComponents.DotNetBar.Rendering.SuperTabColorTable superTabColorTable1 = new DevComponents.DotNetBar.Rendering.SuperTabColorTable();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceDialog));
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.ButtonOk = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.node11 = new DevComponents.AdvTree.Node();
            this.SectionTab = new DevComponents.DotNetBar.SuperTabControl();
            this.superTabControlPanel2 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.SourcePanel = new DevComponents.DotNetBar.SuperTabControl();
            this.HidPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.AutoDetectHid = new DevComponents.DotNetBar.ButtonX();
            this.LblHidVid = new DevComponents.DotNetBar.LabelX();
            this.labelX13 = new DevComponents.DotNetBar.LabelX();
            this.LblHidPid = new DevComponents.DotNetBar.LabelX();
            this.labelX17 = new DevComponents.DotNetBar.LabelX();
            this.LblHidDevPath = new DevComponents.DotNetBar.LabelX();
            this.labelX21 = new DevComponents.DotNetBar.LabelX();
            this.HidSelect = new DevComponents.DotNetBar.Controls.ComboTree();
            this.columnHeader3 = new DevComponents.AdvTree.ColumnHeader();
            this.columnHeader4 = new DevComponents.AdvTree.ColumnHeader();
            this.SourceHid = new DevComponents.DotNetBar.SuperTabItem();
            this.superTabControlPanel1 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.textBoxX3 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX33 = new DevComponents.DotNetBar.LabelX();
            this.textBoxX1 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxX2 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX28 = new DevComponents.DotNetBar.LabelX();
            this.labelX31 = new DevComponents.DotNetBar.LabelX();
            this.SourceUdp = new DevComponents.DotNetBar.SuperTabItem();
            this.SerialPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.EnableSettingsChange = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.SerialParity = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.ParityNone = new DevComponents.Editors.ComboItem();
            this.ParityOdd = new DevComponents.Editors.ComboItem();
            this.ParityEven = new DevComponents.Editors.ComboItem();
            this.ParityMark = new DevComponents.Editors.ComboItem();
            this.ParitySpace = new DevComponents.Editors.ComboItem();
            this.SerialStopbits = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.StopbitsNull = new DevComponents.Editors.ComboItem();
            this.StopbitsOne = new DevComponents.Editors.ComboItem();
            this.StopbitsTwo = new DevComponents.Editors.ComboItem();
            this.StopbitsOnePointFive = new DevComponents.Editors.ComboItem();
            this.SerialDatabits = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.Databits5 = new DevComponents.Editors.ComboItem();
            this.Databits6 = new DevComponents.Editors.ComboItem();
            this.Databits7 = new DevComponents.Editors.ComboItem();
            this.Databits8 = new DevComponents.Editors.ComboItem();
            this.SerialBaud = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.Baud300 = new DevComponents.Editors.ComboItem();
            this.Baud600 = new DevComponents.Editors.ComboItem();
            this.Baud1200 = new DevComponents.Editors.ComboItem();
            this.Baud2400 = new DevComponents.Editors.ComboItem();
            this.Baud4800 = new DevComponents.Editors.ComboItem();
            this.Baud9600 = new DevComponents.Editors.ComboItem();
            this.Baud14400 = new DevComponents.Editors.ComboItem();
            this.Baud19200 = new DevComponents.Editors.ComboItem();
            this.Baud28800 = new DevComponents.Editors.ComboItem();
            this.Baud38400 = new DevComponents.Editors.ComboItem();
            this.Baud57600 = new DevComponents.Editors.ComboItem();
            this.Baud76800 = new DevComponents.Editors.ComboItem();
            this.Baud115200 = new DevComponents.Editors.ComboItem();
            this.Baud128000 = new DevComponents.Editors.ComboItem();
            this.Baud230400 = new DevComponents.Editors.ComboItem();
            this.SerialRts = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX23 = new DevComponents.DotNetBar.LabelX();
            this.SerialDtr = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.LblSerialVid = new DevComponents.DotNetBar.LabelX();
            this.labelX22 = new DevComponents.DotNetBar.LabelX();
            this.LblSerialPid = new DevComponents.DotNetBar.LabelX();
            this.labelX20 = new DevComponents.DotNetBar.LabelX();
            this.LblSerialPath = new DevComponents.DotNetBar.LabelX();
            this.labelX18 = new DevComponents.DotNetBar.LabelX();
            this.labelX16 = new DevComponents.DotNetBar.LabelX();
            this.labelX14 = new DevComponents.DotNetBar.LabelX();
            this.labelX12 = new DevComponents.DotNetBar.LabelX();
            this.SerialSelect = new DevComponents.DotNetBar.Controls.ComboTree();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.AutoDetectSerial = new DevComponents.DotNetBar.ButtonX();
            this.SourceSerial = new DevComponents.DotNetBar.SuperTabItem();
            this.TcpPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.TcpClientPort = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.TcpClientHost = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX19 = new DevComponents.DotNetBar.LabelX();
            this.labelX11 = new DevComponents.DotNetBar.LabelX();
            this.SourceTcp = new DevComponents.DotNetBar.SuperTabItem();
            this.WebsitePanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.SourceWebsite = new DevComponents.DotNetBar.SuperTabItem();
            this.FilePanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.FileLastModified = new DevComponents.DotNetBar.LabelX();
            this.labelX29 = new DevComponents.DotNetBar.LabelX();
            this.FileCreateDate = new DevComponents.DotNetBar.LabelX();
            this.labelX27 = new DevComponents.DotNetBar.LabelX();
            this.FileSize = new DevComponents.DotNetBar.LabelX();
            this.labelX25 = new DevComponents.DotNetBar.LabelX();
            this.SelectFile = new System.Windows.Forms.Button();
            this.FileName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.SourceFile = new DevComponents.DotNetBar.SuperTabItem();
            this.FileBinaryPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.FileBinaryLastModified = new DevComponents.DotNetBar.LabelX();
            this.labelX30 = new DevComponents.DotNetBar.LabelX();
            this.FileBinaryCreateDate = new DevComponents.DotNetBar.LabelX();
            this.labelX32 = new DevComponents.DotNetBar.LabelX();
            this.FileBinarySize = new DevComponents.DotNetBar.LabelX();
            this.labelX24 = new DevComponents.DotNetBar.LabelX();
            this.SelectBinaryFile = new System.Windows.Forms.Button();
            this.FileBinaryName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX26 = new DevComponents.DotNetBar.LabelX();
            this.SourceFileBinary = new DevComponents.DotNetBar.SuperTabItem();
            this.SourceTab = new DevComponents.DotNetBar.SuperTabItem();
            this.DevicePanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.DevSensors = new DevComponents.DotNetBar.LabelX();
            this.labelX15 = new DevComponents.DotNetBar.LabelX();
            this.DeviceSelect = new DevComponents.DotNetBar.Controls.ComboTree();
            this.columnHeader1 = new DevComponents.AdvTree.ColumnHeader();
            this.columnHeader2 = new DevComponents.AdvTree.ColumnHeader();
            this.node1 = new DevComponents.AdvTree.Node();
            this.cell1 = new DevComponents.AdvTree.Cell();
            this.DevVersion = new DevComponents.DotNetBar.LabelX();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.DevSourceCount = new DevComponents.DotNetBar.LabelX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.DevDeveloper = new DevComponents.DotNetBar.LabelX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.DevChannels = new DevComponents.DotNetBar.LabelX();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.DevVendor = new DevComponents.DotNetBar.LabelX();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.DevDescription = new DevComponents.DotNetBar.LabelX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.DevName = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.DevPicture = new System.Windows.Forms.PictureBox();
            this.DeviceTab = new DevComponents.DotNetBar.SuperTabItem();
            this.FilterPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.FilterTab = new DevComponents.DotNetBar.SuperTabItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.node9 = new DevComponents.AdvTree.Node();
            ((System.ComponentModel.ISupportInitialize)(this.SectionTab)).BeginInit();
            this.SectionTab.SuspendLayout();
            this.superTabControlPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SourcePanel)).BeginInit();
            this.SourcePanel.SuspendLayout();
            this.HidPanel.SuspendLayout();
            this.superTabControlPanel1.SuspendLayout();
            this.SerialPanel.SuspendLayout();
            this.TcpPanel.SuspendLayout();
            this.FilePanel.SuspendLayout();
            this.FileBinaryPanel.SuspendLayout();
            this.DevicePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DevPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // labelX1
            // 
            this.labelX1.BackColor = System.Drawing.Color.White;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelX1.Location = new System.Drawing.Point(0, 0);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(591, 64);
            this.labelX1.TabIndex = 1;
            this.labelX1.Text = "<div padding=\"4,0,3,0\"><h3>Device Configuration</h3></div>\r\n<div padding=\"12,0,6,0\">Please select your device you want to use.<br/>\r\nAdditionaly you can configure your Source. </div>";
            this.labelX1.TextLineAlignment = System.Drawing.StringAlignment.Near;
            // 
            // ButtonOk
            // 
            this.ButtonOk.Location = new System.Drawing.Point(424, 387);
            this.ButtonOk.Name = "ButtonOk";
            this.ButtonOk.Size = new System.Drawing.Size(75, 23);
            this.ButtonOk.TabIndex = 10;
            this.ButtonOk.Text = "Ok";
            this.ButtonOk.UseVisualStyleBackColor = true;
            this.ButtonOk.Click += new System.EventHandler(this.ButtonOkClick);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(509, 387);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.TabIndex = 9;
            this.ButtonCancel.Text = "Cancel";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancelClick);
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(448, 317);
            this.panel1.TabIndex = 12;
            // 
            // node11
            // 
            this.node11.Expanded = true;
            this.node11.HostedControl = this.panel1;
            this.node11.Name = "node11";
            this.node11.Text = "panel1";
            // 
            // SectionTab
            // 
            this.SectionTab.ControlBox.CloseBox.Name = "";
            this.SectionTab.ControlBox.MenuBox.Name = "";
            this.SectionTab.ControlBox.Name = "";
            this.SectionTab.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.SectionTab.ControlBox.MenuBox,
            this.SectionTab.ControlBox.CloseBox});
            this.SectionTab.ControlBox.Visible = false;
            this.SectionTab.Controls.Add(this.DevicePanel);
            this.SectionTab.Controls.Add(this.superTabControlPanel2);
            this.SectionTab.Controls.Add(this.FilterPanel);
            this.SectionTab.Location = new System.Drawing.Point(0, 66);
            this.SectionTab.Name = "SectionTab";
            this.SectionTab.ReorderTabsEnabled = true;
            this.SectionTab.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.SectionTab.SelectedTabIndex = 1;
            this.SectionTab.Size = new System.Drawing.Size(605, 317);
            this.SectionTab.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.SectionTab.TabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SectionTab.TabIndex = 11;
            this.SectionTab.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.DeviceTab,
            this.SourceTab,
            this.FilterTab});
            this.SectionTab.Text = "Device Filter";
            // 
            // superTabControlPanel2
            // 
            this.superTabControlPanel2.Controls.Add(this.SourcePanel);
            this.superTabControlPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlPanel2.Location = new System.Drawing.Point(78, 0);
            this.superTabControlPanel2.Name = "superTabControlPanel2";
            this.superTabControlPanel2.Size = new System.Drawing.Size(527, 317);
            this.superTabControlPanel2.TabIndex = 0;
            this.superTabControlPanel2.TabItem = this.SourceTab;
            // 
            // SourcePanel
            // 
            this.SourcePanel.BackColor = System.Drawing.Color.Transparent;
            this.SourcePanel.ControlBox.CloseBox.Name = "";
            this.SourcePanel.ControlBox.MenuBox.Name = "";
            this.SourcePanel.ControlBox.Name = "";
            this.SourcePanel.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.SourcePanel.ControlBox.MenuBox,
            this.SourcePanel.ControlBox.CloseBox});
            this.SourcePanel.ControlBox.Visible = false;
            this.SourcePanel.Controls.Add(this.SerialPanel);
            this.SourcePanel.Controls.Add(this.HidPanel);
            this.SourcePanel.Controls.Add(this.superTabControlPanel1);
            this.SourcePanel.Controls.Add(this.TcpPanel);
            this.SourcePanel.Controls.Add(this.WebsitePanel);
            this.SourcePanel.Controls.Add(this.FilePanel);
            this.SourcePanel.Controls.Add(this.FileBinaryPanel);
            this.SourcePanel.Location = new System.Drawing.Point(-1, 0);
            this.SourcePanel.Name = "SourcePanel";
            this.SourcePanel.ReorderTabsEnabled = true;
            this.SourcePanel.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.SourcePanel.SelectedTabIndex = 0;
            this.SourcePanel.Size = new System.Drawing.Size(514, 317);
            this.SourcePanel.TabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SourcePanel.TabIndex = 0;
            this.SourcePanel.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.SourceSerial,
            this.SourceHid,
            this.SourceTcp,
            this.SourceUdp,
            this.SourceFile,
            this.SourceFileBinary,
            this.SourceWebsite});
            superTabColorTable1.InnerBorder = System.Drawing.Color.Transparent;
            superTabColorTable1.OuterBorder = System.Drawing.Color.Transparent;
            this.SourcePanel.TabStripColor = superTabColorTable1;
            this.SourcePanel.Text = "superTabControl2";
            // 
            // HidPanel
            // 
            this.HidPanel.Controls.Add(this.AutoDetectHid);
            this.HidPanel.Controls.Add(this.LblHidVid);
            this.HidPanel.Controls.Add(this.labelX13);
            this.HidPanel.Controls.Add(this.LblHidPid);
            this.HidPanel.Controls.Add(this.labelX17);
            this.HidPanel.Controls.Add(this.LblHidDevPath);
            this.HidPanel.Controls.Add(this.labelX21);
            this.HidPanel.Controls.Add(this.HidSelect);
            this.HidPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HidPanel.Location = new System.Drawing.Point(0, 30);
            this.HidPanel.Name = "HidPanel";
            this.HidPanel.Size = new System.Drawing.Size(514, 287);
            this.HidPanel.TabIndex = 2;
            this.HidPanel.TabItem = this.SourceHid;
            // 
            // AutoDetectHid
            // 
            this.AutoDetectHid.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.AutoDetectHid.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.AutoDetectHid.Image = global::BranoNex.Properties.Resources.search;
            this.AutoDetectHid.ImageTextSpacing = 3;
            this.AutoDetectHid.Location = new System.Drawing.Point(269, 33);
            this.AutoDetectHid.Name = "AutoDetectHid";
            this.AutoDetectHid.Size = new System.Drawing.Size(239, 108);
            this.AutoDetectHid.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.AutoDetectHid.TabIndex = 41;
            this.AutoDetectHid.Text = "<b>USB HID Port Auto Detect</b><br/>\r\n<br/>You can detect a new attached HID device with the following steps: <br/><br/>\r\n1) Attach the device to your computer.<br/>\r\n2) Press this button.";
            this.AutoDetectHid.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.AutoDetectHid.Click += new System.EventHandler(this.AutoDetectHidClick);
            // 
            // LblHidVid
            // 
            this.LblHidVid.BackColor = System.Drawing.Color.Transparent;
            this.LblHidVid.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LblHidVid.Location = new System.Drawing.Point(87, 176);
            this.LblHidVid.Name = "LblHidVid";
            this.LblHidVid.Size = new System.Drawing.Size(120, 23);
            this.LblHidVid.TabIndex = 40;
            this.LblHidVid.Text = "N/A";
            // 
            // labelX13
            // 
            this.labelX13.BackColor = System.Drawing.Color.Transparent;
            this.labelX13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX13.Location = new System.Drawing.Point(6, 176);
            this.labelX13.Name = "labelX13";
            this.labelX13.Size = new System.Drawing.Size(75, 23);
            this.labelX13.TabIndex = 39;
            this.labelX13.Text = "<b>VID</b>";
            // 
            // LblHidPid
            // 
            this.LblHidPid.BackColor = System.Drawing.Color.Transparent;
            this.LblHidPid.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LblHidPid.Location = new System.Drawing.Point(350, 176);
            this.LblHidPid.Name = "LblHidPid";
            this.LblHidPid.Size = new System.Drawing.Size(120, 23);
            this.LblHidPid.TabIndex = 38;
            this.LblHidPid.Text = "N/A";
            // 
            // labelX17
            // 
            this.labelX17.BackColor = System.Drawing.Color.Transparent;
            this.labelX17.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX17.Location = new System.Drawing.Point(269, 176);
            this.labelX17.Name = "labelX17";
            this.labelX17.Size = new System.Drawing.Size(75, 23);
            this.labelX17.TabIndex = 37;
            this.labelX17.Text = "<b>PID</b>";
            // 
            // LblHidDevPath
            // 
            this.LblHidDevPath.BackColor = System.Drawing.Color.Transparent;
            this.LblHidDevPath.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LblHidDevPath.Location = new System.Drawing.Point(87, 205);
            this.LblHidDevPath.Name = "LblHidDevPath";
            this.LblHidDevPath.Size = new System.Drawing.Size(421, 23);
            this.LblHidDevPath.TabIndex = 36;
            this.LblHidDevPath.Text = "N/A";
            // 
            // labelX21
            // 
            this.labelX21.BackColor = System.Drawing.Color.Transparent;
            this.labelX21.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX21.Location = new System.Drawing.Point(6, 205);
            this.labelX21.Name = "labelX21";
            this.labelX21.Size = new System.Drawing.Size(75, 23);
            this.labelX21.TabIndex = 35;
            this.labelX21.Text = "<b>Devicepath</b>";
            // 
            // HidSelect
            // 
            this.HidSelect.BackColor = System.Drawing.SystemColors.Window;
            this.HidSelect.BackgroundStyle.Class = "TextBoxBorder";
            this.HidSelect.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.HidSelect.ButtonDropDown.Visible = true;
            this.HidSelect.Columns.Add(this.columnHeader3);
            this.HidSelect.Columns.Add(this.columnHeader4);
            this.HidSelect.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.HidSelect.Location = new System.Drawing.Point(6, 4);
            this.HidSelect.Name = "HidSelect";
            this.HidSelect.Size = new System.Drawing.Size(503, 23);
            this.HidSelect.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.HidSelect.TabIndex = 34;
            this.HidSelect.SelectionChanged += new DevComponents.AdvTree.AdvTreeNodeEventHandler(this.HidSelectSelectionChanged);
            // 
            // columnHeader3
            // 
            this.columnHeader3.Name = "columnHeader3";
            this.columnHeader3.Text = "Port";
            this.columnHeader3.Width.Absolute = 150;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Name = "columnHeader4";
            this.columnHeader4.Text = "Name";
            this.columnHeader4.Width.Absolute = 150;
            // 
            // SourceHid
            // 
            this.SourceHid.AttachedControl = this.HidPanel;
            this.SourceHid.GlobalItem = false;
            this.SourceHid.Image = global::BranoNex.Properties.Resources.DeviceSourceUsb;
            this.SourceHid.Name = "SourceHid";
            this.SourceHid.Text = "Usb Hid";
            // 
            // superTabControlPanel1
            // 
            this.superTabControlPanel1.Controls.Add(this.textBoxX3);
            this.superTabControlPanel1.Controls.Add(this.labelX33);
            this.superTabControlPanel1.Controls.Add(this.textBoxX1);
            this.superTabControlPanel1.Controls.Add(this.textBoxX2);
            this.superTabControlPanel1.Controls.Add(this.labelX28);
            this.superTabControlPanel1.Controls.Add(this.labelX31);
            this.superTabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlPanel1.Location = new System.Drawing.Point(0, 0);
            this.superTabControlPanel1.Name = "superTabControlPanel1";
            this.superTabControlPanel1.Size = new System.Drawing.Size(514, 317);
            this.superTabControlPanel1.TabIndex = 0;
            this.superTabControlPanel1.TabItem = this.SourceUdp;
            // 
            // textBoxX3
            // 
            this.textBoxX3.Border.Class = "TextBoxBorder";
            this.textBoxX3.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX3.Location = new System.Drawing.Point(112, 63);
            this.textBoxX3.Name = "textBoxX3";
            this.textBoxX3.Size = new System.Drawing.Size(339, 20);
            this.textBoxX3.TabIndex = 47;
            // 
            // labelX33
            // 
            this.labelX33.BackColor = System.Drawing.Color.Transparent;
            this.labelX33.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX33.Location = new System.Drawing.Point(4, 60);
            this.labelX33.Name = "labelX33";
            this.labelX33.Size = new System.Drawing.Size(75, 23);
            this.labelX33.TabIndex = 46;
            this.labelX33.Text = "<b>Remote Port</b>";
            // 
            // textBoxX1
            // 
            this.textBoxX1.Border.Class = "TextBoxBorder";
            this.textBoxX1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX1.Location = new System.Drawing.Point(112, 35);
            this.textBoxX1.Name = "textBoxX1";
            this.textBoxX1.Size = new System.Drawing.Size(339, 20);
            this.textBoxX1.TabIndex = 45;
            // 
            // textBoxX2
            // 
            this.textBoxX2.Border.Class = "TextBoxBorder";
            this.textBoxX2.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX2.Location = new System.Drawing.Point(112, 6);
            this.textBoxX2.Name = "textBoxX2";
            this.textBoxX2.Size = new System.Drawing.Size(339, 20);
            this.textBoxX2.TabIndex = 44;
            // 
            // labelX28
            // 
            this.labelX28.BackColor = System.Drawing.Color.Transparent;
            this.labelX28.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX28.Location = new System.Drawing.Point(4, 32);
            this.labelX28.Name = "labelX28";
            this.labelX28.Size = new System.Drawing.Size(75, 23);
            this.labelX28.TabIndex = 43;
            this.labelX28.Text = "<b>Port</b>";
            // 
            // labelX31
            // 
            this.labelX31.BackColor = System.Drawing.Color.Transparent;
            this.labelX31.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX31.Location = new System.Drawing.Point(4, 3);
            this.labelX31.Name = "labelX31";
            this.labelX31.Size = new System.Drawing.Size(75, 23);
            this.labelX31.TabIndex = 42;
            this.labelX31.Text = "<b>IP / Host</b>";
            // 
            // SourceUdp
            // 
            this.SourceUdp.AttachedControl = this.superTabControlPanel1;
            this.SourceUdp.GlobalItem = false;
            this.SourceUdp.Image = global::BranoNex.Properties.Resources.DeviceSourceTcp;
            this.SourceUdp.Name = "SourceUdp";
            this.SourceUdp.Text = "Udp";
            // 
            // SerialPanel
            // 
            this.SerialPanel.Controls.Add(this.EnableSettingsChange);
            this.SerialPanel.Controls.Add(this.SerialParity);
            this.SerialPanel.Controls.Add(this.SerialStopbits);
            this.SerialPanel.Controls.Add(this.SerialDatabits);
            this.SerialPanel.Controls.Add(this.SerialBaud);
            this.SerialPanel.Controls.Add(this.SerialRts);
            this.SerialPanel.Controls.Add(this.labelX23);
            this.SerialPanel.Controls.Add(this.SerialDtr);
            this.SerialPanel.Controls.Add(this.LblSerialVid);
            this.SerialPanel.Controls.Add(this.labelX22);
            this.SerialPanel.Controls.Add(this.LblSerialPid);
            this.SerialPanel.Controls.Add(this.labelX20);
            this.SerialPanel.Controls.Add(this.LblSerialPath);
            this.SerialPanel.Controls.Add(this.labelX18);
            this.SerialPanel.Controls.Add(this.labelX16);
            this.SerialPanel.Controls.Add(this.labelX14);
            this.SerialPanel.Controls.Add(this.labelX12);
            this.SerialPanel.Controls.Add(this.SerialSelect);
            this.SerialPanel.Controls.Add(this.labelX8);
            this.SerialPanel.Controls.Add(this.AutoDetectSerial);
            this.SerialPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SerialPanel.Location = new System.Drawing.Point(0, 30);
            this.SerialPanel.Name = "SerialPanel";
            this.SerialPanel.Size = new System.Drawing.Size(514, 287);
            this.SerialPanel.TabIndex = 1;
            this.SerialPanel.TabItem = this.SourceSerial;
            // 
            // EnableSettingsChange
            // 
            this.EnableSettingsChange.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.EnableSettingsChange.Location = new System.Drawing.Point(4, 261);
            this.EnableSettingsChange.Name = "EnableSettingsChange";
            this.EnableSettingsChange.Size = new System.Drawing.Size(502, 23);
            this.EnableSettingsChange.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.EnableSettingsChange.TabIndex = 41;
            this.EnableSettingsChange.Text = "Enable Settings Change (Use only if you really have to change something!)";
            this.EnableSettingsChange.CheckedChanged += new System.EventHandler(this.EnableSettingsChangeCheckedChanged);
            // 
            // SerialParity
            // 
            this.SerialParity.DisplayMember = "Text";
            this.SerialParity.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.SerialParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SerialParity.Enabled = false;
            this.SerialParity.FormattingEnabled = true;
            this.SerialParity.ItemHeight = 14;
            this.SerialParity.Items.AddRange(new object[] {
            this.ParityNone,
            this.ParityOdd,
            this.ParityEven,
            this.ParityMark,
            this.ParitySpace});
            this.SerialParity.Location = new System.Drawing.Point(87, 120);
            this.SerialParity.Name = "SerialParity";
            this.SerialParity.Size = new System.Drawing.Size(176, 20);
            this.SerialParity.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.SerialParity.TabIndex = 40;
            this.SerialParity.SelectedIndexChanged += new System.EventHandler(this.SerialParitySelectedIndexChanged);
            // 
            // ParityNone
            // 
            this.ParityNone.Text = "None";
            this.ParityNone.Value = "None";
            // 
            // ParityOdd
            // 
            this.ParityOdd.Text = "Odd";
            this.ParityOdd.Value = "Odd";
            // 
            // ParityEven
            // 
            this.ParityEven.Text = "Even";
            this.ParityEven.Value = "Even";
            // 
            // ParityMark
            // 
            this.ParityMark.Text = "Mark";
            this.ParityMark.Value = "Mark";
            // 
            // ParitySpace
            // 
            this.ParitySpace.Text = "Space";
            this.ParitySpace.Value = "Space";
            // 
            // SerialStopbits
            // 
            this.SerialStopbits.DisplayMember = "Text";
            this.SerialStopbits.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.SerialStopbits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SerialStopbits.Enabled = false;
            this.SerialStopbits.FormattingEnabled = true;
            this.SerialStopbits.ItemHeight = 14;
            this.SerialStopbits.Items.AddRange(new object[] {
            this.StopbitsNull,
            this.StopbitsOne,
            this.StopbitsTwo,
            this.StopbitsOnePointFive});
            this.SerialStopbits.Location = new System.Drawing.Point(87, 92);
            this.SerialStopbits.Name = "SerialStopbits";
            this.SerialStopbits.Size = new System.Drawing.Size(176, 20);
            this.SerialStopbits.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.SerialStopbits.TabIndex = 39;
            this.SerialStopbits.SelectedIndexChanged += new System.EventHandler(this.SerialStopbitsSelectedIndexChanged);
            // 
            // StopbitsNull
            // 
            this.StopbitsNull.Text = "None";
            this.StopbitsNull.Value = "0";
            // 
            // StopbitsOne
            // 
            this.StopbitsOne.Text = "One";
            this.StopbitsOne.Value = "1";
            // 
            // StopbitsTwo
            // 
            this.StopbitsTwo.Text = "Two";
            this.StopbitsTwo.Value = "2";
            // 
            // StopbitsOnePointFive
            // 
            this.StopbitsOnePointFive.Text = "OnePointFive";
            this.StopbitsOnePointFive.Value = "3";
            // 
            // SerialDatabits
            // 
            this.SerialDatabits.DisplayMember = "Text";
            this.SerialDatabits.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.SerialDatabits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SerialDatabits.Enabled = false;
            this.SerialDatabits.FormattingEnabled = true;
            this.SerialDatabits.ItemHeight = 14;
            this.SerialDatabits.Items.AddRange(new object[] {
            this.Databits5,
            this.Databits6,
            this.Databits7,
            this.Databits8});
            this.SerialDatabits.Location = new System.Drawing.Point(87, 63);
            this.SerialDatabits.Name = "SerialDatabits";
            this.SerialDatabits.Size = new System.Drawing.Size(176, 20);
            this.SerialDatabits.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.SerialDatabits.TabIndex = 38;
            this.SerialDatabits.SelectedIndexChanged += new System.EventHandler(this.SerialDatabitsSelectedIndexChanged);
            // 
            // Databits5
            // 
            this.Databits5.Text = "5";
            this.Databits5.Value = "5";
            // 
            // Databits6
            // 
            this.Databits6.Text = "6";
            this.Databits6.Value = "6";
            // 
            // Databits7
            // 
            this.Databits7.Text = "7";
            this.Databits7.Value = "7";
            // 
            // Databits8
            // 
            this.Databits8.Text = "8";
            this.Databits8.Value = "8";
            // 
            // SerialBaud
            // 
            this.SerialBaud.DisplayMember = "Text";
            this.SerialBaud.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.SerialBaud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SerialBaud.Enabled = false;
            this.SerialBaud.FormattingEnabled = true;
            this.SerialBaud.ItemHeight = 14;
            this.SerialBaud.Items.AddRange(new object[] {
            this.Baud300,
            this.Baud600,
            this.Baud1200,
            this.Baud2400,
            this.Baud4800,
            this.Baud9600,
            this.Baud14400,
            this.Baud19200,
            this.Baud28800,
            this.Baud38400,
            this.Baud57600,
            this.Baud76800,
            this.Baud115200,
            this.Baud128000,
            this.Baud230400});
            this.SerialBaud.Location = new System.Drawing.Point(87, 34);
            this.SerialBaud.Name = "SerialBaud";
            this.SerialBaud.Size = new System.Drawing.Size(176, 20);
            this.SerialBaud.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.SerialBaud.TabIndex = 37;
            this.SerialBaud.SelectedIndexChanged += new System.EventHandler(this.SerialBaudSelectedIndexChanged);
            // 
            // Baud300
            // 
            this.Baud300.Text = "300";
            this.Baud300.Value = "300";
            // 
            // Baud600
            // 
            this.Baud600.Text = "600";
            this.Baud600.Value = "600";
            // 
            // Baud1200
            // 
            this.Baud1200.Text = "1200";
            this.Baud1200.Value = "1200";
            // 
            // Baud2400
            // 
            this.Baud2400.Text = "2400";
            this.Baud2400.Value = "2400";
            // 
            // Baud4800
            // 
            this.Baud4800.Text = "4800";
            this.Baud4800.Value = "4800";
            // 
            // Baud9600
            // 
            this.Baud9600.Text = "9600";
            this.Baud9600.Value = "9600";
            // 
            // Baud14400
            // 
            this.Baud14400.Text = "14400";
            this.Baud14400.Value = "14400";
            // 
            // Baud19200
            // 
            this.Baud19200.Text = "19200";
            this.Baud19200.Value = "19200";
            // 
            // Baud28800
            // 
            this.Baud28800.Text = "28800";
            this.Baud28800.Value = "28800";
            // 
            // Baud38400
            // 
            this.Baud38400.Text = "38400";
            this.Baud38400.Value = "38400";
            // 
            // Baud57600
            // 
            this.Baud57600.Text = "57600";
            this.Baud57600.Value = "57600";
            // 
            // Baud76800
            // 
            this.Baud76800.Text = "76800";
            this.Baud76800.Value = "76800";
            // 
            // Baud115200
            // 
            this.Baud115200.Text = "115200";
            this.Baud115200.Value = "115200";
            // 
            // Baud128000
            // 
            this.Baud128000.Text = "128000";
            this.Baud128000.Value = "128000";
            // 
            // Baud230400
            // 
            this.Baud230400.Text = "230400";
            this.Baud230400.Value = "230400";
            // 
            // SerialRts
            // 
            this.SerialRts.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.SerialRts.Enabled = false;
            this.SerialRts.Location = new System.Drawing.Point(151, 147);
            this.SerialRts.Name = "SerialRts";
            this.SerialRts.Size = new System.Drawing.Size(53, 23);
            this.SerialRts.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.SerialRts.TabIndex = 36;
            this.SerialRts.Text = "RTS";
            this.SerialRts.CheckedChanged += new System.EventHandler(this.SerialRtsCheckedChanged);
            // 
            // labelX23
            // 
            this.labelX23.BackColor = System.Drawing.Color.Transparent;
            this.labelX23.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX23.Location = new System.Drawing.Point(6, 147);
            this.labelX23.Name = "labelX23";
            this.labelX23.Size = new System.Drawing.Size(75, 23);
            this.labelX23.TabIndex = 35;
            this.labelX23.Text = "<b>Control Lines</b>";
            // 
            // SerialDtr
            // 
            this.SerialDtr.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.SerialDtr.Enabled = false;
            this.SerialDtr.Location = new System.Drawing.Point(84, 147);
            this.SerialDtr.Name = "SerialDtr";
            this.SerialDtr.Size = new System.Drawing.Size(61, 23);
            this.SerialDtr.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.SerialDtr.TabIndex = 34;
            this.SerialDtr.Text = "DTR";
            this.SerialDtr.CheckedChanged += new System.EventHandler(this.SerialDtrCheckedChanged);
            // 
            // LblSerialVid
            // 
            this.LblSerialVid.BackColor = System.Drawing.Color.Transparent;
            this.LblSerialVid.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LblSerialVid.Location = new System.Drawing.Point(87, 176);
            this.LblSerialVid.Name = "LblSerialVid";
            this.LblSerialVid.Size = new System.Drawing.Size(120, 23);
            this.LblSerialVid.TabIndex = 32;
            this.LblSerialVid.Text = "N/A";
            // 
            // labelX22
            // 
            this.labelX22.BackColor = System.Drawing.Color.Transparent;
            this.labelX22.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX22.Location = new System.Drawing.Point(6, 176);
            this.labelX22.Name = "labelX22";
            this.labelX22.Size = new System.Drawing.Size(75, 23);
            this.labelX22.TabIndex = 31;
            this.labelX22.Text = "<b>VID</b>";
            // 
            // LblSerialPid
            // 
            this.LblSerialPid.BackColor = System.Drawing.Color.Transparent;
            this.LblSerialPid.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LblSerialPid.Location = new System.Drawing.Point(350, 176);
            this.LblSerialPid.Name = "LblSerialPid";
            this.LblSerialPid.Size = new System.Drawing.Size(120, 23);
            this.LblSerialPid.TabIndex = 30;
            this.LblSerialPid.Text = "N/A";
            // 
            // labelX20
            // 
            this.labelX20.BackColor = System.Drawing.Color.Transparent;
            this.labelX20.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX20.Location = new System.Drawing.Point(269, 176);
            this.labelX20.Name = "labelX20";
            this.labelX20.Size = new System.Drawing.Size(75, 23);
            this.labelX20.TabIndex = 29;
            this.labelX20.Text = "<b>PID</b>";
            // 
            // LblSerialPath
            // 
            this.LblSerialPath.BackColor = System.Drawing.Color.Transparent;
            this.LblSerialPath.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LblSerialPath.Location = new System.Drawing.Point(87, 205);
            this.LblSerialPath.Name = "LblSerialPath";
            this.LblSerialPath.Size = new System.Drawing.Size(421, 23);
            this.LblSerialPath.TabIndex = 28;
            this.LblSerialPath.Text = "N/A";
            // 
            // labelX18
            // 
            this.labelX18.BackColor = System.Drawing.Color.Transparent;
            this.labelX18.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX18.Location = new System.Drawing.Point(6, 205);
            this.labelX18.Name = "labelX18";
            this.labelX18.Size = new System.Drawing.Size(75, 23);
            this.labelX18.TabIndex = 27;
            this.labelX18.Text = "<b>Devicepath</b>";
            // 
            // labelX16
            // 
            this.labelX16.BackColor = System.Drawing.Color.Transparent;
            this.labelX16.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX16.Location = new System.Drawing.Point(6, 118);
            this.labelX16.Name = "labelX16";
            this.labelX16.Size = new System.Drawing.Size(75, 23);
            this.labelX16.TabIndex = 25;
            this.labelX16.Text = "<b>Parity</b>";
            // 
            // labelX14
            // 
            this.labelX14.BackColor = System.Drawing.Color.Transparent;
            this.labelX14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX14.Location = new System.Drawing.Point(6, 89);
            this.labelX14.Name = "labelX14";
            this.labelX14.Size = new System.Drawing.Size(75, 23);
            this.labelX14.TabIndex = 23;
            this.labelX14.Text = "<b>Stopbits</b>";
            // 
            // labelX12
            // 
            this.labelX12.BackColor = System.Drawing.Color.Transparent;
            this.labelX12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX12.Location = new System.Drawing.Point(6, 60);
            this.labelX12.Name = "labelX12";
            this.labelX12.Size = new System.Drawing.Size(75, 23);
            this.labelX12.TabIndex = 21;
            this.labelX12.Text = "<b>Databits</b>";
            // 
            // SerialSelect
            // 
            this.SerialSelect.BackColor = System.Drawing.SystemColors.Window;
            this.SerialSelect.BackgroundStyle.Class = "TextBoxBorder";
            this.SerialSelect.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.SerialSelect.ButtonDropDown.Visible = true;
            this.SerialSelect.Columns.Add(this.columnHeader3);
            this.SerialSelect.Columns.Add(this.columnHeader4);
            this.SerialSelect.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.SerialSelect.Location = new System.Drawing.Point(6, 4);
            this.SerialSelect.Name = "SerialSelect";
            this.SerialSelect.Size = new System.Drawing.Size(503, 23);
            this.SerialSelect.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.SerialSelect.TabIndex = 20;
            this.SerialSelect.SelectionChanged += new DevComponents.AdvTree.AdvTreeNodeEventHandler(this.SerialSelectSelectionChanged);
            // 
            // labelX8
            // 
            this.labelX8.BackColor = System.Drawing.Color.Transparent;
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX8.Location = new System.Drawing.Point(6, 31);
            this.labelX8.Name = "labelX8";
            this.labelX8.Size = new System.Drawing.Size(75, 23);
            this.labelX8.TabIndex = 18;
            this.labelX8.Text = "<b>Baudrate</b>";
            // 
            // AutoDetectSerial
            // 
            this.AutoDetectSerial.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.AutoDetectSerial.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.AutoDetectSerial.Image = global::BranoNex.Properties.Resources.search;
            this.AutoDetectSerial.ImageTextSpacing = 3;
            this.AutoDetectSerial.Location = new System.Drawing.Point(269, 33);
            this.AutoDetectSerial.Name = "AutoDetectSerial";
            this.AutoDetectSerial.Size = new System.Drawing.Size(239, 108);
            this.AutoDetectSerial.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.AutoDetectSerial.TabIndex = 33;
            this.AutoDetectSerial.Text = "<b>Serial Port Auto Detect</b><br/>\r\n<br/>You can detect a new attached port with the following steps: <br/><br/>\r\n1) Attach the device to your computer.<br/>\r\n2) Press this button.";
            this.AutoDetectSerial.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.AutoDetectSerial.Click += new System.EventHandler(this.AutoDetectSerialClick);
            // 
            // SourceSerial
            // 
            this.SourceSerial.AttachedControl = this.SerialPanel;
            this.SourceSerial.GlobalItem = false;
            this.SourceSerial.Image = global::BranoNex.Properties.Resources.DeviceSourceSerial;
            this.SourceSerial.Name = "SourceSerial";
            this.SourceSerial.Text = "Serial";
            // 
            // TcpPanel
            // 
            this.TcpPanel.Controls.Add(this.TcpClientPort);
            this.TcpPanel.Controls.Add(this.TcpClientHost);
            this.TcpPanel.Controls.Add(this.labelX19);
            this.TcpPanel.Controls.Add(this.labelX11);
            this.TcpPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TcpPanel.Location = new System.Drawing.Point(0, 0);
            this.TcpPanel.Name = "TcpPanel";
            this.TcpPanel.Size = new System.Drawing.Size(514, 317);
            this.TcpPanel.TabIndex = 3;
            this.TcpPanel.TabItem = this.SourceTcp;
            // 
            // TcpClientPort
            // 
            this.TcpClientPort.Border.Class = "TextBoxBorder";
            this.TcpClientPort.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TcpClientPort.Location = new System.Drawing.Point(112, 35);
            this.TcpClientPort.Name = "TcpClientPort";
            this.TcpClientPort.Size = new System.Drawing.Size(339, 20);
            this.TcpClientPort.TabIndex = 41;
            this.TcpClientPort.TextChanged += new System.EventHandler(this.TcpHostPortTextChanged);
            // 
            // TcpClientHost
            // 
            this.TcpClientHost.Border.Class = "TextBoxBorder";
            this.TcpClientHost.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TcpClientHost.Location = new System.Drawing.Point(112, 6);
            this.TcpClientHost.Name = "TcpClientHost";
            this.TcpClientHost.Size = new System.Drawing.Size(339, 20);
            this.TcpClientHost.TabIndex = 40;
            this.TcpClientHost.TextChanged += new System.EventHandler(this.TcpHostPortTextChanged);
            // 
            // labelX19
            // 
            this.labelX19.BackColor = System.Drawing.Color.Transparent;
            this.labelX19.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX19.Location = new System.Drawing.Point(4, 32);
            this.labelX19.Name = "labelX19";
            this.labelX19.Size = new System.Drawing.Size(75, 23);
            this.labelX19.TabIndex = 39;
            this.labelX19.Text = "<b>Port</b>";
            // 
            // labelX11
            // 
            this.labelX11.BackColor = System.Drawing.Color.Transparent;
            this.labelX11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX11.Location = new System.Drawing.Point(4, 3);
            this.labelX11.Name = "labelX11";
            this.labelX11.Size = new System.Drawing.Size(75, 23);
            this.labelX11.TabIndex = 38;
            this.labelX11.Text = "<b>IP / Host</b>";
            // 
            // SourceTcp
            // 
            this.SourceTcp.AttachedControl = this.TcpPanel;
            this.SourceTcp.GlobalItem = false;
            this.SourceTcp.Image = global::BranoNex.Properties.Resources.DeviceSourceTcp;
            this.SourceTcp.Name = "SourceTcp";
            this.SourceTcp.Text = "Tcp";
            // 
            // WebsitePanel
            // 
            this.WebsitePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WebsitePanel.Location = new System.Drawing.Point(0, 0);
            this.WebsitePanel.Name = "WebsitePanel";
            this.WebsitePanel.Size = new System.Drawing.Size(514, 317);
            this.WebsitePanel.TabIndex = 4;
            this.WebsitePanel.TabItem = this.SourceWebsite;
            // 
            // SourceWebsite
            // 
            this.SourceWebsite.AttachedControl = this.WebsitePanel;
            this.SourceWebsite.Enabled = false;
            this.SourceWebsite.GlobalItem = false;
            this.SourceWebsite.Image = global::BranoNex.Properties.Resources.DeviceSourceWeb;
            this.SourceWebsite.Name = "SourceWebsite";
            this.SourceWebsite.Text = "Website";
            // 
            // FilePanel
            // 
            this.FilePanel.Controls.Add(this.FileLastModified);
            this.FilePanel.Controls.Add(this.labelX29);
            this.FilePanel.Controls.Add(this.FileCreateDate);
            this.FilePanel.Controls.Add(this.labelX27);
            this.FilePanel.Controls.Add(this.FileSize);
            this.FilePanel.Controls.Add(this.labelX25);
            this.FilePanel.Controls.Add(this.SelectFile);
            this.FilePanel.Controls.Add(this.FileName);
            this.FilePanel.Controls.Add(this.labelX3);
            this.FilePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FilePanel.Location = new System.Drawing.Point(0, 0);
            this.FilePanel.Name = "FilePanel";
            this.FilePanel.Size = new System.Drawing.Size(514, 317);
            this.FilePanel.TabIndex = 5;
            this.FilePanel.TabItem = this.SourceFile;
            // 
            // FileLastModified
            // 
            this.FileLastModified.BackColor = System.Drawing.Color.Transparent;
            this.FileLastModified.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.FileLastModified.Location = new System.Drawing.Point(85, 116);
            this.FileLastModified.Name = "FileLastModified";
            this.FileLastModified.Size = new System.Drawing.Size(422, 23);
            this.FileLastModified.TabIndex = 38;
            this.FileLastModified.Text = "N/A";
            // 
            // labelX29
            // 
            this.labelX29.BackColor = System.Drawing.Color.Transparent;
            this.labelX29.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX29.Location = new System.Drawing.Point(4, 116);
            this.labelX29.Name = "labelX29";
            this.labelX29.Size = new System.Drawing.Size(75, 23);
            this.labelX29.TabIndex = 37;
            this.labelX29.Text = "<b>Last Modified</b>";
            // 
            // FileCreateDate
            // 
            this.FileCreateDate.BackColor = System.Drawing.Color.Transparent;
            this.FileCreateDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.FileCreateDate.Location = new System.Drawing.Point(85, 87);
            this.FileCreateDate.Name = "FileCreateDate";
            this.FileCreateDate.Size = new System.Drawing.Size(422, 23);
            this.FileCreateDate.TabIndex = 36;
            this.FileCreateDate.Text = "N/A";
            // 
            // labelX27
            // 
            this.labelX27.BackColor = System.Drawing.Color.Transparent;
            this.labelX27.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX27.Location = new System.Drawing.Point(4, 87);
            this.labelX27.Name = "labelX27";
            this.labelX27.Size = new System.Drawing.Size(75, 23);
            this.labelX27.TabIndex = 35;
            this.labelX27.Text = "<b>Create Date</b>";
            // 
            // FileSize
            // 
            this.FileSize.BackColor = System.Drawing.Color.Transparent;
            this.FileSize.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.FileSize.Location = new System.Drawing.Point(85, 58);
            this.FileSize.Name = "FileSize";
            this.FileSize.Size = new System.Drawing.Size(422, 23);
            this.FileSize.TabIndex = 34;
            this.FileSize.Text = "N/A";
            // 
            // labelX25
            // 
            this.labelX25.BackColor = System.Drawing.Color.Transparent;
            this.labelX25.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX25.Location = new System.Drawing.Point(4, 58);
            this.labelX25.Name = "labelX25";
            this.labelX25.Size = new System.Drawing.Size(75, 23);
            this.labelX25.TabIndex = 33;
            this.labelX25.Text = "<b>Size</b>";
            // 
            // SelectFile
            // 
            this.SelectFile.Location = new System.Drawing.Point(414, 6);
            this.SelectFile.Name = "SelectFile";
            this.SelectFile.Size = new System.Drawing.Size(97, 23);
            this.SelectFile.TabIndex = 21;
            this.SelectFile.Text = "Select a file";
            this.SelectFile.UseVisualStyleBackColor = true;
            this.SelectFile.Click += new System.EventHandler(this.SelectFileClick);
            // 
            // FileName
            // 
            this.FileName.Border.Class = "TextBoxBorder";
            this.FileName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.FileName.Location = new System.Drawing.Point(4, 32);
            this.FileName.Name = "FileName";
            this.FileName.Size = new System.Drawing.Size(506, 20);
            this.FileName.TabIndex = 20;
            this.FileName.TextChanged += new System.EventHandler(this.FileNameTextChanged);
            // 
            // labelX3
            // 
            this.labelX3.BackColor = System.Drawing.Color.Transparent;
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(4, 3);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(75, 23);
            this.labelX3.TabIndex = 19;
            this.labelX3.Text = "<b>Filename</b>";
            // 
            // SourceFile
            // 
            this.SourceFile.AttachedControl = this.FilePanel;
            this.SourceFile.GlobalItem = false;
            this.SourceFile.Image = global::BranoNex.Properties.Resources.DeviceSourceFile;
            this.SourceFile.Name = "SourceFile";
            this.SourceFile.Text = "File";
            // 
            // FileBinaryPanel
            // 
            this.FileBinaryPanel.Controls.Add(this.FileBinaryLastModified);
            this.FileBinaryPanel.Controls.Add(this.labelX30);
            this.FileBinaryPanel.Controls.Add(this.FileBinaryCreateDate);
            this.FileBinaryPanel.Controls.Add(this.labelX32);
            this.FileBinaryPanel.Controls.Add(this.FileBinarySize);
            this.FileBinaryPanel.Controls.Add(this.labelX24);
            this.FileBinaryPanel.Controls.Add(this.SelectBinaryFile);
            this.FileBinaryPanel.Controls.Add(this.FileBinaryName);
            this.FileBinaryPanel.Controls.Add(this.labelX26);
            this.FileBinaryPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FileBinaryPanel.Location = new System.Drawing.Point(0, 0);
            this.FileBinaryPanel.Name = "FileBinaryPanel";
            this.FileBinaryPanel.Size = new System.Drawing.Size(514, 317);
            this.FileBinaryPanel.TabIndex = 0;
            this.FileBinaryPanel.TabItem = this.SourceFileBinary;
            // 
            // FileBinaryLastModified
            // 
            this.FileBinaryLastModified.BackColor = System.Drawing.Color.Transparent;
            this.FileBinaryLastModified.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.FileBinaryLastModified.Location = new System.Drawing.Point(85, 116);
            this.FileBinaryLastModified.Name = "FileBinaryLastModified";
            this.FileBinaryLastModified.Size = new System.Drawing.Size(422, 23);
            this.FileBinaryLastModified.TabIndex = 38;
            this.FileBinaryLastModified.Text = "N/A";
            // 
            // labelX30
            // 
            this.labelX30.BackColor = System.Drawing.Color.Transparent;
            this.labelX30.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX30.Location = new System.Drawing.Point(4, 116);
            this.labelX30.Name = "labelX30";
            this.labelX30.Size = new System.Drawing.Size(75, 23);
            this.labelX30.TabIndex = 37;
            this.labelX30.Text = "<b>Last Modified</b>";
            // 
            // FileBinaryCreateDate
            // 
            this.FileBinaryCreateDate.BackColor = System.Drawing.Color.Transparent;
            this.FileBinaryCreateDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.FileBinaryCreateDate.Location = new System.Drawing.Point(85, 87);
            this.FileBinaryCreateDate.Name = "FileBinaryCreateDate";
            this.FileBinaryCreateDate.Size = new System.Drawing.Size(422, 23);
            this.FileBinaryCreateDate.TabIndex = 36;
            this.FileBinaryCreateDate.Text = "N/A";
            // 
            // labelX32
            // 
            this.labelX32.BackColor = System.Drawing.Color.Transparent;
            this.labelX32.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX32.Location = new System.Drawing.Point(4, 87);
            this.labelX32.Name = "labelX32";
            this.labelX32.Size = new System.Drawing.Size(75, 23);
            this.labelX32.TabIndex = 35;
            this.labelX32.Text = "<b>Create Date</b>";
            // 
            // FileBinarySize
            // 
            this.FileBinarySize.BackColor = System.Drawing.Color.Transparent;
            this.FileBinarySize.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.FileBinarySize.Location = new System.Drawing.Point(85, 58);
            this.FileBinarySize.Name = "FileBinarySize";
            this.FileBinarySize.Size = new System.Drawing.Size(422, 23);
            this.FileBinarySize.TabIndex = 34;
            this.FileBinarySize.Text = "N/A";
            // 
            // labelX24
            // 
            this.labelX24.BackColor = System.Drawing.Color.Transparent;
            this.labelX24.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX24.Location = new System.Drawing.Point(4, 58);
            this.labelX24.Name = "labelX24";
            this.labelX24.Size = new System.Drawing.Size(75, 23);
            this.labelX24.TabIndex = 33;
            this.labelX24.Text = "<b>Size</b>";
            // 
            // SelectBinaryFile
            // 
            this.SelectBinaryFile.Location = new System.Drawing.Point(414, 6);
            this.SelectBinaryFile.Name = "SelectBinaryFile";
            this.SelectBinaryFile.Size = new System.Drawing.Size(97, 23);
            this.SelectBinaryFile.TabIndex = 21;
            this.SelectBinaryFile.Text = "Select a file";
            this.SelectBinaryFile.UseVisualStyleBackColor = true;
            this.SelectBinaryFile.Click += new System.EventHandler(this.SelectBinaryFile_Click);
            // 
            // FileBinaryName
            // 
            this.FileBinaryName.Border.Class = "TextBoxBorder";
            this.FileBinaryName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.FileBinaryName.Location = new System.Drawing.Point(4, 32);
            this.FileBinaryName.Name = "FileBinaryName";
            this.FileBinaryName.Size = new System.Drawing.Size(506, 20);
            this.FileBinaryName.TabIndex = 20;
            this.FileBinaryName.TextChanged += new System.EventHandler(this.FileBinaryNameTextChanged);
            // 
            // labelX26
            // 
            this.labelX26.BackColor = System.Drawing.Color.Transparent;
            this.labelX26.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX26.Location = new System.Drawing.Point(4, 3);
            this.labelX26.Name = "labelX26";
            this.labelX26.Size = new System.Drawing.Size(75, 23);
            this.labelX26.TabIndex = 19;
            this.labelX26.Text = "<b>Filename</b>";
            // 
            // SourceFileBinary
            // 
            this.SourceFileBinary.AttachedControl = this.FileBinaryPanel;
            this.SourceFileBinary.GlobalItem = false;
            this.SourceFileBinary.Image = global::BranoNex.Properties.Resources.DeviceSourceFileBinary;
            this.SourceFileBinary.Name = "SourceFileBinary";
            this.SourceFileBinary.Text = "Binary File";
            // 
            // SourceTab
            // 
            this.SourceTab.AttachedControl = this.superTabControlPanel2;
            this.SourceTab.GlobalItem = false;
            this.SourceTab.Image = global::BranoNex.Properties.Resources.DeviceSource;
            this.SourceTab.Name = "SourceTab";
            this.SourceTab.Text = "Source";
            // 
            // DevicePanel
            // 
            this.DevicePanel.Controls.Add(this.DevSensors);
            this.DevicePanel.Controls.Add(this.labelX15);
            this.DevicePanel.Controls.Add(this.DeviceSelect);
            this.DevicePanel.Controls.Add(this.DevVersion);
            this.DevicePanel.Controls.Add(this.labelX10);
            this.DevicePanel.Controls.Add(this.DevSourceCount);
            this.DevicePanel.Controls.Add(this.labelX6);
            this.DevicePanel.Controls.Add(this.DevDeveloper);
            this.DevicePanel.Controls.Add(this.labelX4);
            this.DevicePanel.Controls.Add(this.DevChannels);
            this.DevicePanel.Controls.Add(this.labelX9);
            this.DevicePanel.Controls.Add(this.DevVendor);
            this.DevicePanel.Controls.Add(this.labelX7);
            this.DevicePanel.Controls.Add(this.DevDescription);
            this.DevicePanel.Controls.Add(this.labelX5);
            this.DevicePanel.Controls.Add(this.DevName);
            this.DevicePanel.Controls.Add(this.labelX2);
            this.DevicePanel.Controls.Add(this.DevPicture);
            this.DevicePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DevicePanel.Location = new System.Drawing.Point(76, 0);
            this.DevicePanel.Name = "DevicePanel";
            this.DevicePanel.Size = new System.Drawing.Size(529, 317);
            this.DevicePanel.TabIndex = 1;
            this.DevicePanel.TabItem = this.DeviceTab;
            // 
            // DevSensors
            // 
            this.DevSensors.BackColor = System.Drawing.Color.Transparent;
            this.DevSensors.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.DevSensors.Location = new System.Drawing.Point(363, 115);
            this.DevSensors.Name = "DevSensors";
            this.DevSensors.Size = new System.Drawing.Size(128, 23);
            this.DevSensors.TabIndex = 32;
            this.DevSensors.Text = "0";
            // 
            // labelX15
            // 
            this.labelX15.BackColor = System.Drawing.Color.Transparent;
            this.labelX15.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX15.Location = new System.Drawing.Point(282, 115);
            this.labelX15.Name = "labelX15";
            this.labelX15.Size = new System.Drawing.Size(75, 23);
            this.labelX15.TabIndex = 31;
            this.labelX15.Text = "<b>Sensors</b>";
            // 
            // DeviceSelect
            // 
            this.DeviceSelect.BackColor = System.Drawing.SystemColors.Window;
            this.DeviceSelect.BackgroundStyle.Class = "TextBoxBorder";
            this.DeviceSelect.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.DeviceSelect.ButtonDropDown.Visible = true;
            this.DeviceSelect.Columns.Add(this.columnHeader1);
            this.DeviceSelect.Columns.Add(this.columnHeader2);
            this.DeviceSelect.GridLinesColor = System.Drawing.Color.Silver;
            this.DeviceSelect.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.DeviceSelect.Location = new System.Drawing.Point(6, 5);
            this.DeviceSelect.Name = "DeviceSelect";
            this.DeviceSelect.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.node1});
            this.DeviceSelect.Size = new System.Drawing.Size(502, 23);
            this.DeviceSelect.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.DeviceSelect.TabIndex = 30;
            this.DeviceSelect.SelectionChanged += new DevComponents.AdvTree.AdvTreeNodeEventHandler(this.DeviceSelectSelectionChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Editable = false;
            this.columnHeader1.Name = "columnHeader1";
            this.columnHeader1.ShowToolTips = false;
            this.columnHeader1.SortDirection = DevComponents.AdvTree.eSortDirection.Descending;
            this.columnHeader1.Text = "Device";
            this.columnHeader1.Width.Absolute = 100;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Editable = false;
            this.columnHeader2.Name = "columnHeader2";
            this.columnHeader2.Text = "Vendor";
            this.columnHeader2.Width.Absolute = 150;
            // 
            // node1
            // 
            this.node1.Cells.Add(this.cell1);
            this.node1.Name = "node1";
            this.node1.Text = "<b>UDP 50</b>";
            // 
            // cell1
            // 
            this.cell1.Name = "cell1";
            this.cell1.StyleMouseOver = null;
            this.cell1.Text = "Welvoria";
            // 
            // DevVersion
            // 
            this.DevVersion.BackColor = System.Drawing.Color.Transparent;
            this.DevVersion.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.DevVersion.Location = new System.Drawing.Point(87, 117);
            this.DevVersion.Name = "DevVersion";
            this.DevVersion.Size = new System.Drawing.Size(128, 23);
            this.DevVersion.TabIndex = 29;
            this.DevVersion.Text = "N/A";
            // 
            // labelX10
            // 
            this.labelX10.BackColor = System.Drawing.Color.Transparent;
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX10.Location = new System.Drawing.Point(6, 117);
            this.labelX10.Name = "labelX10";
            this.labelX10.Size = new System.Drawing.Size(75, 23);
            this.labelX10.TabIndex = 28;
            this.labelX10.Text = "<b>Version</b>";
            // 
            // DevSourceCount
            // 
            this.DevSourceCount.BackColor = System.Drawing.Color.Transparent;
            this.DevSourceCount.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.DevSourceCount.Location = new System.Drawing.Point(363, 58);
            this.DevSourceCount.Name = "DevSourceCount";
            this.DevSourceCount.Size = new System.Drawing.Size(128, 23);
            this.DevSourceCount.TabIndex = 27;
            this.DevSourceCount.Text = "0";
            // 
            // labelX6
            // 
            this.labelX6.BackColor = System.Drawing.Color.Transparent;
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.Location = new System.Drawing.Point(282, 58);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(75, 23);
            this.labelX6.TabIndex = 26;
            this.labelX6.Text = "<b>Sources</b>";
            // 
            // DevDeveloper
            // 
            this.DevDeveloper.BackColor = System.Drawing.Color.Transparent;
            this.DevDeveloper.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.DevDeveloper.Location = new System.Drawing.Point(87, 88);
            this.DevDeveloper.Name = "DevDeveloper";
            this.DevDeveloper.Size = new System.Drawing.Size(128, 23);
            this.DevDeveloper.TabIndex = 25;
            this.DevDeveloper.Text = "N/A";
            // 
            // labelX4
            // 
            this.labelX4.BackColor = System.Drawing.Color.Transparent;
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(6, 88);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(75, 23);
            this.labelX4.TabIndex = 24;
            this.labelX4.Text = "<b>Developer</b>";
            // 
            // DevChannels
            // 
            this.DevChannels.BackColor = System.Drawing.Color.Transparent;
            this.DevChannels.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.DevChannels.Location = new System.Drawing.Point(363, 88);
            this.DevChannels.Name = "DevChannels";
            this.DevChannels.Size = new System.Drawing.Size(128, 23);
            this.DevChannels.TabIndex = 23;
            this.DevChannels.Text = "0";
            // 
            // labelX9
            // 
            this.labelX9.BackColor = System.Drawing.Color.Transparent;
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX9.Location = new System.Drawing.Point(282, 88);
            this.labelX9.Name = "labelX9";
            this.labelX9.Size = new System.Drawing.Size(75, 23);
            this.labelX9.TabIndex = 22;
            this.labelX9.Text = "<b>Channels</b>";
            // 
            // DevVendor
            // 
            this.DevVendor.BackColor = System.Drawing.Color.Transparent;
            this.DevVendor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.DevVendor.Location = new System.Drawing.Point(87, 59);
            this.DevVendor.Name = "DevVendor";
            this.DevVendor.Size = new System.Drawing.Size(189, 23);
            this.DevVendor.TabIndex = 21;
            this.DevVendor.Text = "N/A";
            // 
            // labelX7
            // 
            this.labelX7.BackColor = System.Drawing.Color.Transparent;
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.Location = new System.Drawing.Point(6, 59);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(75, 23);
            this.labelX7.TabIndex = 20;
            this.labelX7.Text = "<b>Vendor</b>";
            // 
            // DevDescription
            // 
            this.DevDescription.BackColor = System.Drawing.Color.Transparent;
            this.DevDescription.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.DevDescription.Location = new System.Drawing.Point(6, 178);
            this.DevDescription.Name = "DevDescription";
            this.DevDescription.Size = new System.Drawing.Size(270, 136);
            this.DevDescription.TabIndex = 19;
            this.DevDescription.Text = "N/A";
            this.DevDescription.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.DevDescription.WordWrap = true;
            // 
            // labelX5
            // 
            this.labelX5.BackColor = System.Drawing.Color.Transparent;
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Location = new System.Drawing.Point(6, 149);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(75, 23);
            this.labelX5.TabIndex = 18;
            this.labelX5.Text = "<b>Description</b>";
            // 
            // DevName
            // 
            this.DevName.BackColor = System.Drawing.Color.Transparent;
            this.DevName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.DevName.Location = new System.Drawing.Point(87, 30);
            this.DevName.Name = "DevName";
            this.DevName.Size = new System.Drawing.Size(420, 23);
            this.DevName.TabIndex = 17;
            this.DevName.Text = "N/A";
            // 
            // labelX2
            // 
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(6, 30);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(75, 23);
            this.labelX2.TabIndex = 15;
            this.labelX2.Text = "<b>Name</b>";
            // 
            // DevPicture
            // 
            this.DevPicture.BackColor = System.Drawing.Color.Transparent;
            this.DevPicture.Location = new System.Drawing.Point(282, 148);
            this.DevPicture.Name = "DevPicture";
            this.DevPicture.Size = new System.Drawing.Size(227, 165);
            this.DevPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.DevPicture.TabIndex = 16;
            this.DevPicture.TabStop = false;
            // 
            // DeviceTab
            // 
            this.DeviceTab.AttachedControl = this.DevicePanel;
            this.DeviceTab.GlobalItem = false;
            this.DeviceTab.Image = global::BranoNex.Properties.Resources.Device;
            this.DeviceTab.Name = "DeviceTab";
            this.DeviceTab.Text = "Device";
            // 
            // FilterPanel
            // 
            this.FilterPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FilterPanel.Location = new System.Drawing.Point(76, 0);
            this.FilterPanel.Name = "FilterPanel";
            this.FilterPanel.Size = new System.Drawing.Size(529, 317);
            this.FilterPanel.TabIndex = 0;
            this.FilterPanel.TabItem = this.FilterTab;
            // 
            // FilterTab
            // 
            this.FilterTab.AttachedControl = this.FilterPanel;
            this.FilterTab.Enabled = false;
            this.FilterTab.GlobalItem = false;
            this.FilterTab.Image = global::BranoNex.Properties.Resources.DeviceFilter;
            this.FilterTab.Name = "FilterTab";
            this.FilterTab.Text = "Filter";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "File_Exit.png");
            this.imageList1.Images.SetKeyName(1, "Warning.png");
            // 
            // node9
            // 
            this.node9.Enabled = false;
            this.node9.Expanded = true;
            this.node9.Image = global::BranoNex.Properties.Resources.Monitor01;
            this.node9.Name = "node9";
            this.node9.Text = "<b><font face=\"Arial\" size=\"+1\">Monitor</font></b>";
            // 
            // DeviceDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(591, 413);
            this.Controls.Add(this.SectionTab);
            this.Controls.Add(this.ButtonOk);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.labelX1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DeviceDialog";
            this.Text = "Device and Source";
            ((System.ComponentModel.ISupportInitialize)(this.SectionTab)).EndInit();
            this.SectionTab.ResumeLayout(false);
            this.superTabControlPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SourcePanel)).EndInit();
            this.SourcePanel.ResumeLayout(false);
            this.HidPanel.ResumeLayout(false);
            this.superTabControlPanel1.ResumeLayout(false);
            this.SerialPanel.ResumeLayout(false);
            this.TcpPanel.ResumeLayout(false);
            this.FilePanel.ResumeLayout(false);
            this.FileBinaryPanel.ResumeLayout(false);
            this.DevicePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DevPicture)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.LabelX labelX1;
        private System.Windows.Forms.Button ButtonOk;
        private System.Windows.Forms.Button ButtonCancel;
        private DevComponents.AdvTree.Node node9;
        private System.Windows.Forms.Panel panel1;
        private DevComponents.AdvTree.Node node11;
        private DevComponents.DotNetBar.SuperTabControl SectionTab;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel2;
        private DevComponents.DotNetBar.SuperTabControl SourcePanel;
        private DevComponents.DotNetBar.SuperTabControlPanel SerialPanel;
        private DevComponents.DotNetBar.SuperTabItem SourceSerial;
        private DevComponents.DotNetBar.SuperTabControlPanel HidPanel;
        private DevComponents.DotNetBar.SuperTabItem SourceHid;
        private DevComponents.DotNetBar.SuperTabControlPanel TcpPanel;
        private DevComponents.DotNetBar.SuperTabItem SourceTcp;
        private DevComponents.DotNetBar.SuperTabControlPanel WebsitePanel;
        private DevComponents.DotNetBar.SuperTabItem SourceWebsite;
        private DevComponents.DotNetBar.SuperTabControlPanel FilePanel;
        private DevComponents.DotNetBar.SuperTabItem SourceFile;
        private DevComponents.DotNetBar.SuperTabItem SourceTab;
        private DevComponents.DotNetBar.SuperTabControlPanel DevicePanel;
        private DevComponents.DotNetBar.SuperTabItem DeviceTab;
        private DevComponents.DotNetBar.SuperTabControlPanel FilterPanel;
        private DevComponents.DotNetBar.SuperTabItem FilterTab;
        private DevComponents.DotNetBar.LabelX DevChannels;
        private DevComponents.DotNetBar.LabelX labelX9;
        private DevComponents.DotNetBar.LabelX DevVendor;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DevComponents.DotNetBar.LabelX DevDescription;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.LabelX DevName;
        private System.Windows.Forms.PictureBox DevPicture;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX DevDeveloper;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.LabelX DevVersion;
        private DevComponents.DotNetBar.LabelX labelX10;
        private DevComponents.DotNetBar.LabelX DevSourceCount;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.LabelX labelX8;
        private DevComponents.DotNetBar.Controls.ComboTree DeviceSelect;
        private DevComponents.AdvTree.ColumnHeader columnHeader1;
        private DevComponents.AdvTree.ColumnHeader columnHeader2;
        private DevComponents.AdvTree.Node node1;
        private DevComponents.AdvTree.Cell cell1;
        private DevComponents.DotNetBar.Controls.ComboTree SerialSelect;
        private DevComponents.AdvTree.ColumnHeader columnHeader3;
        private DevComponents.AdvTree.ColumnHeader columnHeader4;
        private DevComponents.DotNetBar.LabelX LblSerialPid;
        private DevComponents.DotNetBar.LabelX labelX20;
        private DevComponents.DotNetBar.LabelX LblSerialPath;
        private DevComponents.DotNetBar.LabelX labelX18;
        private DevComponents.DotNetBar.LabelX labelX16;
        private DevComponents.DotNetBar.LabelX labelX14;
        private DevComponents.DotNetBar.LabelX labelX12;
        private DevComponents.DotNetBar.LabelX LblSerialVid;
        private DevComponents.DotNetBar.LabelX labelX22;
        private System.Windows.Forms.Button SelectFile;
        private DevComponents.DotNetBar.Controls.TextBoxX FileName;
        private DevComponents.DotNetBar.LabelX labelX3;
        private System.Windows.Forms.ImageList imageList1;
        private DevComponents.DotNetBar.ButtonX AutoDetectSerial;
        private DevComponents.DotNetBar.ButtonX AutoDetectHid;
        private DevComponents.DotNetBar.LabelX LblHidVid;
        private DevComponents.DotNetBar.LabelX labelX13;
        private DevComponents.DotNetBar.LabelX LblHidPid;
        private DevComponents.DotNetBar.LabelX labelX17;
        private DevComponents.DotNetBar.LabelX LblHidDevPath;
        private DevComponents.DotNetBar.LabelX labelX21;
        private DevComponents.DotNetBar.Controls.ComboTree HidSelect;
        private DevComponents.DotNetBar.LabelX DevSensors;
        private DevComponents.DotNetBar.LabelX labelX15;
        private DevComponents.DotNetBar.Controls.TextBoxX TcpClientPort;
        private DevComponents.DotNetBar.Controls.TextBoxX TcpClientHost;
        private DevComponents.DotNetBar.LabelX labelX19;
        private DevComponents.DotNetBar.LabelX labelX11;
        private DevComponents.DotNetBar.Controls.CheckBoxX SerialRts;
        private DevComponents.DotNetBar.LabelX labelX23;
        private DevComponents.DotNetBar.Controls.CheckBoxX SerialDtr;
        private DevComponents.DotNetBar.Controls.ComboBoxEx SerialBaud;
        private DevComponents.Editors.ComboItem Baud300;
        private DevComponents.Editors.ComboItem Baud600;
        private DevComponents.Editors.ComboItem Baud1200;
        private DevComponents.Editors.ComboItem Baud2400;
        private DevComponents.Editors.ComboItem Baud4800;
        private DevComponents.Editors.ComboItem Baud9600;
        private DevComponents.Editors.ComboItem Baud14400;
        private DevComponents.Editors.ComboItem Baud19200;
        private DevComponents.Editors.ComboItem Baud28800;
        private DevComponents.Editors.ComboItem Baud38400;
        private DevComponents.Editors.ComboItem Baud57600;
        private DevComponents.Editors.ComboItem Baud76800;
        private DevComponents.Editors.ComboItem Baud115200;
        private DevComponents.Editors.ComboItem Baud128000;
        private DevComponents.Editors.ComboItem Baud230400;
        private DevComponents.DotNetBar.Controls.ComboBoxEx SerialParity;
        private DevComponents.DotNetBar.Controls.ComboBoxEx SerialStopbits;
        private DevComponents.Editors.ComboItem StopbitsNull;
        private DevComponents.Editors.ComboItem StopbitsOne;
        private DevComponents.Editors.ComboItem StopbitsTwo;
        private DevComponents.Editors.ComboItem StopbitsOnePointFive;
        private DevComponents.DotNetBar.Controls.ComboBoxEx SerialDatabits;
        private DevComponents.Editors.ComboItem Databits5;
        private DevComponents.Editors.ComboItem Databits6;
        private DevComponents.Editors.ComboItem Databits7;
        private DevComponents.Editors.ComboItem Databits8;
        private DevComponents.Editors.ComboItem ParityNone;
        private DevComponents.Editors.ComboItem ParityOdd;
        private DevComponents.Editors.ComboItem ParityEven;
        private DevComponents.Editors.ComboItem ParityMark;
        private DevComponents.Editors.ComboItem ParitySpace;
        private DevComponents.DotNetBar.Controls.CheckBoxX EnableSettingsChange;
        private DevComponents.DotNetBar.LabelX FileLastModified;
        private DevComponents.DotNetBar.LabelX labelX29;
        private DevComponents.DotNetBar.LabelX FileCreateDate;
        private DevComponents.DotNetBar.LabelX labelX27;
        private DevComponents.DotNetBar.LabelX FileSize;
        private DevComponents.DotNetBar.LabelX labelX25;
        private DevComponents.DotNetBar.SuperTabControlPanel FileBinaryPanel;
        private DevComponents.DotNetBar.SuperTabItem SourceFileBinary;
        private DevComponents.DotNetBar.LabelX FileBinaryLastModified;
        private DevComponents.DotNetBar.LabelX labelX30;
        private DevComponents.DotNetBar.LabelX FileBinaryCreateDate;
        private DevComponents.DotNetBar.LabelX labelX32;
        private DevComponents.DotNetBar.LabelX FileBinarySize;
        private DevComponents.DotNetBar.LabelX labelX24;
        private System.Windows.Forms.Button SelectBinaryFile;
        private DevComponents.DotNetBar.Controls.TextBoxX FileBinaryName;
        private DevComponents.DotNetBar.LabelX labelX26;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel1;
        private DevComponents.DotNetBar.SuperTabItem SourceUdp;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX3;
        private DevComponents.DotNetBar.LabelX labelX33;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX1;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX2;
        private DevComponents.DotNetBar.LabelX labelX28;
        private DevComponents.DotNetBar.LabelX labelX31;
    }
}
