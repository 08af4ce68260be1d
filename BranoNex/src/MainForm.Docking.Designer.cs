/**
 * Helper Class for the MainForm
 *
 * This class composes the different part of the MainForm.
 * They're seperated here into parts!
 * This is for a better support of the design-tool
 * of Visual Studio. It should be easier to modify
 * anything here with the design-tool, because the
 * code is seperated here into some sub-functions!
 */

namespace BranoNex
{
	partial class MainForm
	{
		/// <summary>
		/// InitializeComponent - Creates the Form-Design of the MainForm
		/// </summary>
		private void InitializeComponentPart3()
		{
            this.FileSaveProject.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.FileSaveProject.Image = global::BranoNex.Properties.Resources.FileSave1;
            this.FileSaveProject.Name = "FileSaveProject";
            this.FileSaveProject.SubItemsExpandWidth = 24;
            this.FileSaveProject.Text = "&Save Project";
            this.FileSaveProject.Click += new System.EventHandler(this.FileSaveClick);
            // 
            // FileCloseProject
            // 
            this.FileCloseProject.BeginGroup = true;
            this.FileCloseProject.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.FileCloseProject.Image = global::BranoNex.Properties.Resources.FileClose1;
            this.FileCloseProject.Name = "FileCloseProject";
            this.FileCloseProject.SubItemsExpandWidth = 24;
            this.FileCloseProject.Text = "&Close Project";
            this.FileCloseProject.Click += new System.EventHandler(this.FileCloseClick);
            // 
            // FileCloseCompressProject
            // 
            this.FileCloseCompressProject.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.FileCloseCompressProject.Enabled = false;
            this.FileCloseCompressProject.Image = global::BranoNex.Properties.Resources.FileCloseCompress;
            this.FileCloseCompressProject.Name = "FileCloseCompressProject";
            this.FileCloseCompressProject.Text = "Close and Compress";
            this.FileCloseCompressProject.Visible = false;
            // 
            // FileRecentProjectList
            // 
            // 
            // 
            // 
            this.FileRecentProjectList.BackgroundStyle.Class = "RibbonFileMenuColumnTwoContainer";
            this.FileRecentProjectList.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.FileRecentProjectList.EnableGalleryPopup = false;
            this.FileRecentProjectList.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.FileRecentProjectList.MinimumSize = new System.Drawing.Size(400, 350);
            this.FileRecentProjectList.MultiLine = false;
            this.FileRecentProjectList.Name = "FileRecentProjectList";
            this.FileRecentProjectList.PopupUsesStandardScrollbars = false;
            this.FileRecentProjectList.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem8,
            this.buttonItem8,
            this.buttonItem5,
            this.buttonItem6,
            this.buttonItem9});
            this.FileRecentProjectList.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.labelItem8.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelItem8.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.labelItem8.BorderType = DevComponents.DotNetBar.eBorderType.Etched;
            this.labelItem8.CanCustomize = false;
            this.labelItem8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelItem8.Name = "labelItem8";
            this.labelItem8.PaddingBottom = 2;
            this.labelItem8.PaddingTop = 2;
            this.labelItem8.Stretch = true;
            this.labelItem8.Text = "Recent Projects";
            // 
            // buttonItem8
            // 
            this.buttonItem8.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem8.Image = global::BranoNex.Properties.Resources.QuickStartRecent;
            this.buttonItem8.Name = "buttonItem8";
            this.buttonItem8.Stretch = true;
            this.buttonItem8.Text = "<font size=\"+1\" color=\"#387AB8\"><b>Project - {0}</b></font><br/><font size=\"-6\"><br" +
    "/></font><b>Path </b>: {1}<br/><b>Created </b> : {2}  -  <b>Server </b> : {3}";
            // 
            // buttonItem5
            // 
            this.buttonItem5.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem5.Image = global::BranoNex.Properties.Resources.QuickStartRecent;
            this.buttonItem5.Name = "buttonItem5";
            this.buttonItem5.Stretch = true;
            this.buttonItem5.Text = "<font size=\"+1\" color=\"#387AB8\"><b>Project - {0}</b></font><br/><font size=\"-6\"><br" +
    "/></font><b>Path </b>: {1}<br/><b>Created </b> : {2}  -  <b>Server </b> : {3}";
            // 
            // buttonItem6
            // 
            this.buttonItem6.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem6.Image = global::BranoNex.Properties.Resources.QuickStartRecent;
            this.buttonItem6.Name = "buttonItem6";
            this.buttonItem6.Stretch = true;
            this.buttonItem6.Text = "<font size=\"+1\" color=\"#387AB8\"><b>Project - {0}</b></font><br/><font size=\"-6\"><br" +
    "/></font><b>Path </b>: {1}<br/><b>Created </b> : {2}  -  <b>Server </b> : {3}";
            // 
            // buttonItem9
            // 
            this.buttonItem9.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem9.Image = global::BranoNex.Properties.Resources.QuickStartRecent;
            this.buttonItem9.Name = "buttonItem9";
            this.buttonItem9.Stretch = true;
            this.buttonItem9.Text = "<font size=\"+1\" color=\"#387AB8\"><b>Project - {0}</b></font><br/><font size=\"-6\"><br" +
    "/></font><b>Path </b>: {1}<br/><b>Created </b> : {2}  -  <b>Server </b> : {3}";
            // 
            // 
            // 
            this.itemContainer4.BackgroundStyle.Class = "RibbonFileMenuBottomContainer";
            this.itemContainer4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer4.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Right;
            this.itemContainer4.Name = "itemContainer4";
            this.itemContainer4.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem12,
            this.buttonItem13});
            this.itemContainer4.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItem12
            // 
            this.buttonItem12.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem12.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonItem12.Image = global::BranoNex.Properties.Resources.FileOptions;
            this.buttonItem12.Name = "buttonItem12";
            this.buttonItem12.SubItemsExpandWidth = 24;
            this.buttonItem12.Text = "Opt&ions";
            this.buttonItem12.Visible = false;
            // 
            // buttonItem13
            // 
            this.buttonItem13.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem13.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonItem13.Image = global::BranoNex.Properties.Resources.FileExit;
            this.buttonItem13.Name = "buttonItem13";
            this.buttonItem13.SubItemsExpandWidth = 24;
            this.buttonItem13.Text = "E&xit LogView Studio";
            this.buttonItem13.Click += new System.EventHandler(this.FileExitClick);
            // 
            // ProjectTab
            // 
            this.ProjectTab.Checked = true;
            this.ProjectTab.Name = "ProjectTab";
            this.ProjectTab.Panel = this.ProjectPanel;
            this.ProjectTab.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.AltP);
            this.ProjectTab.Text = "Project";
            // 
            // ExportTab
            // 
            this.ExportTab.Name = "ExportTab";
            this.ExportTab.Panel = this.ExportPanel;
            this.ExportTab.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.AltE);
            this.ExportTab.Text = "Export";
            // 
            // AnalyseTab
            // 
            this.AnalyseTab.Name = "AnalyseTab";
            this.AnalyseTab.Panel = this.ribbonPanel1;
            this.AnalyseTab.Text = "Analyse";
            // 
            // ToolsTab
            // 
            this.ToolsTab.Name = "ToolsTab";
            this.ToolsTab.Panel = this.ToolsPanel;
            this.ToolsTab.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.AltT);
            this.ToolsTab.Text = "Tools";
            // 
            // ViewTab
            // 
            this.ViewTab.Name = "ViewTab";
            this.ViewTab.Panel = this.ViewPanel;
            this.ViewTab.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.AltV);
            this.ViewTab.Text = "View";
            // 
            // HelpTab
            // 
            this.HelpTab.Name = "HelpTab";
            this.HelpTab.Panel = this.HelpPanel;
            this.HelpTab.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.AltH);
            this.HelpTab.Text = "Help";
            // 
            // MenuUpDown
            // 
            this.MenuUpDown.Image = global::BranoNex.Properties.Resources.MenuUp;
            this.MenuUpDown.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.MenuUpDown.Name = "MenuUpDown";
            this.MenuUpDown.Click += new System.EventHandler(this.MenuUpDownClick);
            // 
            // HelpQuickChm
            // 
            this.HelpQuickChm.Image = global::BranoNex.Properties.Resources.Help;
            this.HelpQuickChm.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.HelpQuickChm.Name = "HelpQuickChm";
            this.HelpQuickChm.Text = "buttonItem23";
            this.HelpQuickChm.Click += new System.EventHandler(this.HelpChmClick);
            // 
            // buttonItem1
            // 
            this.buttonItem1.Image = global::BranoNex.Properties.Resources.FileOpen;
            this.buttonItem1.Name = "buttonItem1";
            this.buttonItem1.Text = "Open";
            this.buttonItem1.Tooltip = "Open project";
            this.buttonItem1.Click += new System.EventHandler(this.FileOpenClick);
            // 
            // buttonItem16
            // 
            this.buttonItem16.Image = global::BranoNex.Properties.Resources.FileSave;
            this.buttonItem16.Name = "buttonItem16";
            this.buttonItem16.Text = "Save";
            this.buttonItem16.Tooltip = "Save Project";
            this.buttonItem16.Click += new System.EventHandler(this.FileSaveClick);
            // 
            // qatCustomizeItem1
            // 
            this.qatCustomizeItem1.Enabled = false;
            this.qatCustomizeItem1.Name = "qatCustomizeItem1";
            // 
            // RibbonGroupChart
            // 
            this.RibbonGroupChart.GroupTitle = "Chart";
            this.RibbonGroupChart.Name = "RibbonGroupChart";
            // 
            // 
            // 
            this.RibbonGroupChart.Style.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(109)))), ((int)(((byte)(148)))));
            this.RibbonGroupChart.Style.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(144)))), ((int)(((byte)(72)))), ((int)(((byte)(123)))));
            this.RibbonGroupChart.Style.BackColorGradientAngle = 90;
            this.RibbonGroupChart.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.RibbonGroupChart.Style.BorderBottomWidth = 1;
            this.RibbonGroupChart.Style.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(58)))), ((int)(((byte)(59)))));
            this.RibbonGroupChart.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.RibbonGroupChart.Style.BorderLeftWidth = 1;
            this.RibbonGroupChart.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.RibbonGroupChart.Style.BorderRightWidth = 1;
            this.RibbonGroupChart.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.RibbonGroupChart.Style.BorderTopWidth = 1;
            this.RibbonGroupChart.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.RibbonGroupChart.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.RibbonGroupChart.Style.TextColor = System.Drawing.Color.White;
            this.RibbonGroupChart.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.RibbonGroupChart.Style.TextShadowColor = System.Drawing.Color.Black;
            this.RibbonGroupChart.Style.TextShadowOffset = new System.Drawing.Point(1, 1);
            // 
            // StyleManager
            // 
            this.StyleManager.ManagerStyle = DevComponents.DotNetBar.eStyle.Metro;
            this.StyleManager.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.White, System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(87)))), ((int)(((byte)(154))))));
            // 
            // BarManager
            // 
            this.BarManager.AllowUserBarCustomize = false;
            this.BarManager.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.F1);
            this.BarManager.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.AltC);
            this.BarManager.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.AltA);
            this.BarManager.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.AltV);
            this.BarManager.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.AltX);
            this.BarManager.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.AltZ);
            this.BarManager.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.AltY);
            this.BarManager.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.Del);
            this.BarManager.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.Ins);
            this.BarManager.BottomDockSite = this.dockButton;
            this.BarManager.EnableFullSizeDock = false;
            this.BarManager.LeftDockSite = this.dockLeft;
            this.BarManager.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.BarManager.ParentForm = this;
            this.BarManager.RightDockSite = this.dockRight;
            this.BarManager.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.BarManager.ToolbarBottomDockSite = this.dockSite8;
            this.BarManager.ToolbarLeftDockSite = this.dockSite5;
            this.BarManager.ToolbarRightDockSite = this.dockSite6;
            this.BarManager.ToolbarTopDockSite = this.dockSite7;
            this.BarManager.TopDockSite = this.dockTop;
            // 
            // dockButton
            // 
            this.dockButton.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockButton.Controls.Add(this.BarBottom);
            this.dockButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dockButton.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer(new DevComponents.DotNetBar.DocumentBaseContainer[] {
            new DevComponents.DotNetBar.DocumentBarContainer(this.BarBottom, 1205, 105)}, DevComponents.DotNetBar.eOrientation.Vertical);
            this.dockButton.Location = new System.Drawing.Point(5, 616);
            this.dockButton.Name = "dockButton";
            this.dockButton.Size = new System.Drawing.Size(1205, 108);
            this.dockButton.TabIndex = 5;
            this.dockButton.TabStop = false;
            // 
            // BarBottom
            // 
            this.BarBottom.AccessibleDescription = "DotNetBar Bar (BarBottom)";
            this.BarBottom.AccessibleName = "DotNetBar Bar";
            this.BarBottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.BarBottom.AutoSyncBarCaption = true;
            this.BarBottom.CanHide = true;
            this.BarBottom.CloseSingleTab = true;
            this.BarBottom.Controls.Add(this.LoggingBarContainer);
            this.BarBottom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BarBottom.GrabHandleStyle = DevComponents.DotNetBar.eGrabHandleStyle.ResizeHandle;
            this.BarBottom.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.LoggingBarTab});
            this.BarBottom.LayoutType = DevComponents.DotNetBar.eLayoutType.DockContainer;
            this.BarBottom.Location = new System.Drawing.Point(0, 3);
            this.BarBottom.Name = "BarBottom";
            this.BarBottom.Size = new System.Drawing.Size(1205, 105);
            this.BarBottom.Stretch = true;
            this.BarBottom.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.BarBottom.TabIndex = 0;
            this.BarBottom.TabStop = false;
            this.BarBottom.Text = "Logging";
            this.BarBottom.Closing += new DevComponents.DotNetBar.DotNetBarManager.BarClosingEventHandler(this.BarClosing);
            this.BarBottom.DockTabClosing += new DevComponents.DotNetBar.DockTabClosingEventHandler(this.BarRight_DockTabClosing);
            // 
            // LoggingBarContainer
            // 
            this.LoggingBarContainer.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.LoggingBarContainer.Controls.Add(this.LogBox);
            this.LoggingBarContainer.DisabledBackColor = System.Drawing.Color.Empty;
            this.LoggingBarContainer.Location = new System.Drawing.Point(3, 23);
            this.LoggingBarContainer.Name = "LoggingBarContainer";
            this.LoggingBarContainer.Size = new System.Drawing.Size(1199, 79);
            // 
            // 
            // 
            this.LoggingBarContainer.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.LoggingBarContainer.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.LoggingBarContainer.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.LoggingBarContainer.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.LoggingBarContainer.Style.GradientAngle = 90;
            this.LoggingBarContainer.TabIndex = 0;
            // 
            // LogBox
            // 
            this.LogBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.contextMenuBar1.SetContextMenuEx(this.LogBox, this.LoggingMenu);
            this.LogBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LogBox.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LogBox.FormattingEnabled = true;
            this.LogBox.HorizontalScrollbar = true;
            this.LogBox.IntegralHeight = false;
            this.LogBox.ItemHeight = 14;
            this.LogBox.Items.AddRange(new object[] {
            "LogInformation"});
            this.LogBox.Location = new System.Drawing.Point(0, 0);
            this.LogBox.Name = "LogBox";
            this.LogBox.Size = new System.Drawing.Size(1199, 79);
            this.LogBox.TabIndex = 0;
            // 
            // LoggingBarTab
            // 
            this.LoggingBarTab.Control = this.LoggingBarContainer;
            this.LoggingBarTab.Name = "LoggingBarTab";
            this.LoggingBarTab.Text = "Logging";
            // 
            // dockLeft
            // 
            this.dockLeft.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockLeft.Controls.Add(this.BarLeft);
            this.dockLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.dockLeft.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer(new DevComponents.DotNetBar.DocumentBaseContainer[] {
            new DevComponents.DotNetBar.DocumentBarContainer(this.BarLeft, 231, 469)}, DevComponents.DotNetBar.eOrientation.Horizontal);
            this.dockLeft.Location = new System.Drawing.Point(5, 147);
            this.dockLeft.Name = "dockLeft";
            this.dockLeft.Size = new System.Drawing.Size(234, 469);
            this.dockLeft.TabIndex = 2;
            this.dockLeft.TabStop = false;
            // 
            // BarLeft
            // 
            this.BarLeft.AccessibleDescription = "DotNetBar Bar (BarLeft)";
            this.BarLeft.AccessibleName = "DotNetBar Bar";
            this.BarLeft.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.BarLeft.AutoSyncBarCaption = true;
            this.BarLeft.CanHide = true;
            this.BarLeft.CloseSingleTab = true;
            this.BarLeft.Controls.Add(this.ProjectBarContainer);
            this.BarLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.BarLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BarLeft.GrabHandleStyle = DevComponents.DotNetBar.eGrabHandleStyle.ResizeHandle;
            this.BarLeft.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ProjectBarTab});
            this.BarLeft.LayoutType = DevComponents.DotNetBar.eLayoutType.DockContainer;
            this.BarLeft.Location = new System.Drawing.Point(0, 0);
            this.BarLeft.Name = "BarLeft";
            this.BarLeft.Size = new System.Drawing.Size(231, 469);
            this.BarLeft.Stretch = true;
            this.BarLeft.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.BarLeft.TabIndex = 0;
            this.BarLeft.TabStop = false;
            this.BarLeft.Text = "Project Explorer";
            this.BarLeft.Closing += new DevComponents.DotNetBar.DotNetBarManager.BarClosingEventHandler(this.BarClosing);
            this.BarLeft.DockTabClosing += new DevComponents.DotNetBar.DockTabClosingEventHandler(this.BarRight_DockTabClosing);
            // 
            // ProjectBarContainer
            // 
            this.ProjectBarContainer.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.ProjectBarContainer.Controls.Add(this.panelEx2);
            this.ProjectBarContainer.Controls.Add(this.bar4);
            this.ProjectBarContainer.DisabledBackColor = System.Drawing.Color.Empty;
            this.ProjectBarContainer.Location = new System.Drawing.Point(3, 23);
            this.ProjectBarContainer.Name = "ProjectBarContainer";
            this.ProjectBarContainer.Size = new System.Drawing.Size(225, 443);
            // 
            // 
            // 
            this.ProjectBarContainer.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.ProjectBarContainer.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.ProjectBarContainer.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.ProjectBarContainer.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.ProjectBarContainer.Style.GradientAngle = 90;
            this.ProjectBarContainer.TabIndex = 0;
            this.ProjectBarContainer.Text = "Project Explorer";
            // 
            // panelEx2
            // 
            // 
            // 
            // 
            this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.panelEx2.Controls.Add(this.ProjTree);
            this.panelEx2.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx2.Location = new System.Drawing.Point(0, 25);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(225, 418);
            // 
            // 
            // 
            this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx2.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx2.Style.GradientAngle = 90;
            this.panelEx2.TabIndex = 2;
            this.panelEx2.Text = "panelEx2";
            // 
            // 
            // 
            this.ProjTree.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.ProjTree.AllowDrop = true;
            this.ProjTree.AllowUserToResizeColumns = false;
            this.ProjTree.BackColor = System.Drawing.SystemColors.Window;
            // 
            // 
            // 
            this.ProjTree.BackgroundStyle.Class = "TreeBorderKey";
            this.ProjTree.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ProjTree.Columns.Add(this.columnHeader1);
            this.ProjTree.Columns.Add(this.columnHeader2);
            this.ProjTree.ColumnsVisible = false;
            this.contextMenuBar1.SetContextMenuEx(this.ProjTree, this.ProjectMenu);
            this.ProjTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ProjTree.DragDropNodeCopyEnabled = false;
            this.ProjTree.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ProjTree.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ProjTree.Location = new System.Drawing.Point(0, 0);
            this.ProjTree.Name = "ProjTree";
            // 
            // 
            // 
            this.ProjTree.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.node1,
            this.node3,
            this.node12});
            this.ProjTree.NodesConnector = this.nodeConnector1;
            this.ProjTree.NodeStyle = this.elementStyle1;
            this.ProjTree.PathSeparator = ";";
            this.ProjTree.Size = new System.Drawing.Size(225, 418);
            this.ProjTree.Styles.Add(this.elementStyle1);
            this.ProjTree.Styles.Add(this.elementStyle2);
            this.ProjTree.TabIndex = 1;
            this.ProjTree.Text = "AdvTree ";
            this.ProjTree.AfterCollapse += new DevComponents.AdvTree.AdvTreeNodeEventHandler(this.ProjTree_AfterCollapse);
            this.ProjTree.AfterExpand += new DevComponents.AdvTree.AdvTreeNodeEventHandler(this.ProjTree_AfterExpand);
            this.ProjTree.BeforeCellEdit += new DevComponents.AdvTree.CellEditEventHandler(this.ProjTree_BeforeCellEdit);
            this.ProjTree.AfterCellEditComplete += new DevComponents.AdvTree.CellEditEventHandler(this.ProjTree_AfterCellEditComplete);
            this.ProjTree.BeforeNodeDragStart += new DevComponents.AdvTree.AdvTreeNodeCancelEventHandler(this.ProjTree_BeforeNodeDragStart);
            this.ProjTree.NodeDragFeedback += new DevComponents.AdvTree.TreeDragFeedbackEventHander(this.ProjTree_NodeDragFeedback);
            this.ProjTree.AfterNodeDrop += new DevComponents.AdvTree.TreeDragDropEventHandler(this.ProjTree_AfterNodeDrop);
            this.ProjTree.NodeClick += new DevComponents.AdvTree.TreeNodeMouseEventHandler(this.ProjTree_NodeClick);
            this.ProjTree.DragDrop += new System.Windows.Forms.DragEventHandler(this.ProjTree_DragDrop);
            this.ProjTree.DragEnter += new System.Windows.Forms.DragEventHandler(this.ProjTree_DragEnter);
            this.ProjTree.DragOver += new System.Windows.Forms.DragEventHandler(this.ProjTree_DragOver);
            this.ProjTree.DragLeave += new System.EventHandler(this.ProjTree_DragLeave);
            this.ProjTree.DoubleClick += new System.EventHandler(this.ProjTree_DoubleClick);
            this.ProjTree.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ProjTree_KeyUp);
            this.ProjTree.Resize += new System.EventHandler(this.ProjTree_Resize);
            // 
            // columnHeader1
            // 
            // 
            // 
            // 
            this.columnHeader1.Name = "columnHeader1";
            this.columnHeader1.Text = "Project Item";
            this.columnHeader1.Width.Absolute = 150;
            // 
            // columnHeader2
            // 
            // 
            // 
            // 
            this.columnHeader2.Name = "columnHeader2";
            this.columnHeader2.Text = "Run";
            this.columnHeader2.Width.Absolute = 22;
            // 
            // node1
            // 
            this.node1.Expanded = true;
            this.node1.FullRowBackground = true;
            this.node1.Name = "node1";
            this.node1.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.node2,
            this.node4,
            this.node5});
            this.node1.Text = "<font color=\"#84A2C6\">node1</font>";
            // 
            // node2
            // 
            this.node2.Expanded = true;
            this.node2.Name = "node2";
            this.node2.Text = "node2";
            // 
            // node4
            // 
            this.node4.FullRowBackground = true;
            this.node4.Name = "node4";
            this.node4.Text = "node4";
            // 
            // node5
            // 
            this.node5.Expanded = true;
            this.node5.Name = "node5";
            this.node5.Text = "<font color=\"Red\">node5</font>";
            // 
            // node3
            // 
            this.node3.Expanded = true;
            this.node3.Name = "node3";
            this.node3.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.node6,
            this.node7,
            this.node8});
            this.node3.Text = "node3";
            // 
            // node6
            // 
            this.node6.Expanded = true;
            this.node6.Name = "node6";
            this.node6.Text = "node6";
            // 
            // node7
            // 
            this.node7.Expanded = true;
            this.node7.Name = "node7";
            this.node7.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.node9,
            this.node10,
            this.node11});
            this.node7.Text = "node7";
            // 
            // node9
            // 
            this.node9.Expanded = true;
            this.node9.Name = "node9";
            this.node9.Text = "node9";
            // 
            // node10
            // 
            this.node10.Expanded = true;
            this.node10.Name = "node10";
            this.node10.Text = "node10";
            // 
            // node11
            // 
            this.node11.Expanded = true;
            this.node11.Name = "node11";
            this.node11.Text = "node11";
            // 
            // node8
            // 
            this.node8.Expanded = true;
            this.node8.Name = "node8";
            this.node8.Text = "node8";
            // 
            // node12
            // 
            this.node12.Expanded = true;
            this.node12.Name = "node12";
            this.node12.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.node13,
            this.node14,
            this.node15});
            this.node12.Text = "node12";
            // 
            // node13
            // 
            this.node13.Cells.Add(this.cell1);
            this.node13.Expanded = true;
            this.node13.Name = "node13";
            this.node13.Text = "node13";
            // 
            // cell1
            // 
            this.cell1.HostedItem = this.buttonItem18;
            this.cell1.Name = "cell1";
            this.cell1.StyleMouseOver = null;
            // 
            // buttonItem18
            // 
            this.buttonItem18.Image = global::BranoNex.Properties.Resources.DeviceStopMonitorOnly;
            this.buttonItem18.ImagePaddingHorizontal = 0;
            this.buttonItem18.ImagePaddingVertical = 0;
            this.buttonItem18.Name = "buttonItem18";
            this.buttonItem18.NotificationMarkOffset = new System.Drawing.Point(0, 0);
            this.buttonItem18.Text = "buttonItem18";
            // 
            // node14
            // 
            this.node14.Expanded = true;
            this.node14.Name = "node14";
            this.node14.Text = "node14";
            // 
            // node15
            // 
            this.node15.Expanded = true;
            this.node15.Name = "node15";
            this.node15.Text = "node15";
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarCaptionInactiveBackground2;
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle2
            // 
            this.elementStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(230)))), ((int)(((byte)(247)))));
            this.elementStyle2.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(168)))), ((int)(((byte)(228)))));
            this.elementStyle2.BackColorGradientAngle = 90;
            this.elementStyle2.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle2.BorderBottomWidth = 1;
            this.elementStyle2.BorderColor = System.Drawing.Color.DarkGray;
            this.elementStyle2.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle2.BorderLeftWidth = 1;
            this.elementStyle2.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle2.BorderRightWidth = 1;
            this.elementStyle2.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle2.BorderTopWidth = 1;
            this.elementStyle2.CornerDiameter = 4;
            this.elementStyle2.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle2.Description = "Blue";
            this.elementStyle2.Name = "elementStyle2";
            this.elementStyle2.PaddingBottom = 1;
            this.elementStyle2.PaddingLeft = 1;
            this.elementStyle2.PaddingRight = 1;
            this.elementStyle2.PaddingTop = 1;
            this.elementStyle2.TextColor = System.Drawing.Color.Black;
            // 
            // bar4
            // 
            this.bar4.AntiAlias = true;
            this.bar4.CanAutoHide = false;
            this.bar4.CanCustomize = false;
            this.bar4.CanDockBottom = false;
            this.bar4.CanDockTab = false;
            this.bar4.CanMove = false;
            this.bar4.CanReorderTabs = false;
            this.bar4.CanUndock = false;
            this.bar4.Dock = System.Windows.Forms.DockStyle.Top;
            this.bar4.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.bar4.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ProjExplorerMoveUp,
            this.ProjExplorerMoveDown,
            this.ProjExplorerMakeRoot,
            this.ProjExplorerEditText,
            this.ProjExplorerUpdate,
            this.ProjExplorerDelete});
            this.bar4.Location = new System.Drawing.Point(0, 0);
            this.bar4.Name = "bar4";
            this.bar4.RoundCorners = false;
            this.bar4.Size = new System.Drawing.Size(225, 25);
            this.bar4.Stretch = true;
            this.bar4.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.bar4.TabIndex = 1;
            this.bar4.TabStop = false;
            this.bar4.Text = "bar4";
            // 
            // ProjExplorerMoveUp
            // 
            this.ProjExplorerMoveUp.Image = global::BranoNex.Properties.Resources.OrganizeMoveUp;
            this.ProjExplorerMoveUp.Name = "ProjExplorerMoveUp";
            this.ProjExplorerMoveUp.Text = "buttonItem21";
            this.ProjExplorerMoveUp.Tooltip = "Move Item Up";
            this.ProjExplorerMoveUp.Click += new System.EventHandler(this.ProjectMoveUp_Click);
            // 
            // ProjExplorerMoveDown
            // 
            this.ProjExplorerMoveDown.Image = global::BranoNex.Properties.Resources.OrganizeMoveDown;
            this.ProjExplorerMoveDown.Name = "ProjExplorerMoveDown";
            this.ProjExplorerMoveDown.Text = "buttonItem23";
            this.ProjExplorerMoveDown.Tooltip = "Move Item Down";
            this.ProjExplorerMoveDown.Click += new System.EventHandler(this.ProjectMoveDown_Click);
            // 
            // ProjExplorerMakeRoot
            // 
            this.ProjExplorerMakeRoot.Image = global::BranoNex.Properties.Resources.OrganizeMakeRoot;
            this.ProjExplorerMakeRoot.Name = "ProjExplorerMakeRoot";
            this.ProjExplorerMakeRoot.Text = "Move Item To Root";
            this.ProjExplorerMakeRoot.Tooltip = "Move Item To Root";
            this.ProjExplorerMakeRoot.Click += new System.EventHandler(this.ProjectMakeRoot_Click);
            // 
            // ProjExplorerEditText
            // 
            this.ProjExplorerEditText.BeginGroup = true;
            this.ProjExplorerEditText.Image = global::BranoNex.Properties.Resources.ProjectEditText;
            this.ProjExplorerEditText.Name = "ProjExplorerEditText";
            this.ProjExplorerEditText.Text = "Edit Text";
            this.ProjExplorerEditText.Tooltip = "Edit Text";
            this.ProjExplorerEditText.Click += new System.EventHandler(this.ProjectEditClick);
            // 
            // ProjExplorerUpdate
            // 
            this.ProjExplorerUpdate.BeginGroup = true;
            this.ProjExplorerUpdate.Image = global::BranoNex.Properties.Resources.ProjectUpdate;
            this.ProjExplorerUpdate.Name = "ProjExplorerUpdate";
            this.ProjExplorerUpdate.Text = "Update ";
            this.ProjExplorerUpdate.Tooltip = "Update Project from Database";
            this.ProjExplorerUpdate.Click += new System.EventHandler(this.ProjectUpdateClick);
            // 
            // ProjExplorerDelete
            // 
            this.ProjExplorerDelete.Image = global::BranoNex.Properties.Resources.ProjectLöschen;
            this.ProjExplorerDelete.Name = "ProjExplorerDelete";
            this.ProjExplorerDelete.Text = "buttonItem36";
            this.ProjExplorerDelete.Tooltip = "Delete Item";
            this.ProjExplorerDelete.Click += new System.EventHandler(this.ProjectDeleteClick);
            // 
            // ProjectBarTab
            // 
            this.ProjectBarTab.Control = this.ProjectBarContainer;
            this.ProjectBarTab.Name = "ProjectBarTab";
            this.ProjectBarTab.Text = "Project Explorer";
            // 
            // dockRight
            // 
            this.dockRight.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockRight.Controls.Add(this.BarRight);
            this.dockRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.dockRight.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer(new DevComponents.DotNetBar.DocumentBaseContainer[] {
            new DevComponents.DotNetBar.DocumentBarContainer(this.BarRight, 272, 469)}, DevComponents.DotNetBar.eOrientation.Horizontal);
            this.dockRight.Location = new System.Drawing.Point(935, 147);
            this.dockRight.Name = "dockRight";
            this.dockRight.Size = new System.Drawing.Size(275, 469);
            this.dockRight.TabIndex = 3;
            this.dockRight.TabStop = false;
            // 
            // BarRight
            // 
            this.BarRight.AccessibleDescription = "DotNetBar Bar (BarRight)";
            this.BarRight.AccessibleName = "DotNetBar Bar";
            this.BarRight.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.BarRight.AutoSyncBarCaption = true;
            this.BarRight.CanHide = true;
            this.BarRight.CloseSingleTab = true;
            this.BarRight.Controls.Add(this.ChartControlBarContainer);
            this.BarRight.Controls.Add(this.MeasureBarContainer);
            this.BarRight.Controls.Add(this.PropertiesBarContainer);
            this.BarRight.Controls.Add(this.panelDockContainer1);
            this.BarRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BarRight.GrabHandleStyle = DevComponents.DotNetBar.eGrabHandleStyle.ResizeHandle;
            this.BarRight.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ChartControlBarTab,
            this.MeasureBarTab,
            this.PropertiesBarTab,
            this.DirectHelpBarTab});
            this.BarRight.LayoutType = DevComponents.DotNetBar.eLayoutType.DockContainer;
            this.BarRight.Location = new System.Drawing.Point(3, 0);
            this.BarRight.Name = "BarRight";
            this.BarRight.SelectedDockTab = 0;
            this.BarRight.Size = new System.Drawing.Size(272, 469);
            this.BarRight.Stretch = true;
            this.BarRight.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.BarRight.TabIndex = 0;
            this.BarRight.TabStop = false;
            this.BarRight.Text = "Chart Control";
            this.BarRight.Closing += new DevComponents.DotNetBar.DotNetBarManager.BarClosingEventHandler(this.BarClosing);
            this.BarRight.DockTabClosing += new DevComponents.DotNetBar.DockTabClosingEventHandler(this.BarRight_DockTabClosing);
            // 
            // ChartControlBarContainer
            // 
            this.ChartControlBarContainer.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.ChartControlBarContainer.Controls.Add(this.panelEx1);
            this.ChartControlBarContainer.Controls.Add(this.bar3);
            this.ChartControlBarContainer.DisabledBackColor = System.Drawing.Color.Empty;
            this.ChartControlBarContainer.Location = new System.Drawing.Point(3, 23);
            this.ChartControlBarContainer.Name = "ChartControlBarContainer";
            this.ChartControlBarContainer.Size = new System.Drawing.Size(266, 418);
            // 
            // 
            // 
            this.ChartControlBarContainer.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.ChartControlBarContainer.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.ChartControlBarContainer.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.ChartControlBarContainer.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.ChartControlBarContainer.Style.GradientAngle = 90;
            this.ChartControlBarContainer.TabIndex = 2;
            // 
            // panelEx1
            // 
            this.panelEx1.AutoSize = true;
            this.panelEx1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            // 
            // 
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.panelEx1.Controls.Add(this.ChartListBox);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 25);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(266, 393);
            // 
            // 
            // 
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 2;
            this.panelEx1.Text = "panelEx1";
            // 
            // ChartListBox
            // 
            this.ChartListBox.AllowAddSeries = false;
            this.ChartListBox.AllowDeleteSeries = false;
            this.ChartListBox.AllowDrop = true;
            this.ChartListBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.contextMenuBar1.SetContextMenuEx(this.ChartListBox, this.SeriesMenu);
            this.ChartListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ChartListBox.EnableChangeType = false;
            this.ChartListBox.FormattingEnabled = true;
            this.ChartListBox.IntegralHeight = false;
            this.ChartListBox.Location = new System.Drawing.Point(0, 0);
            this.ChartListBox.MultiSelect = false;
            this.ChartListBox.Name = "ChartListBox";
            this.ChartListBox.OtherItems = null;
            this.ChartListBox.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.ChartListBox.ShowSeriesIcon = false;
            this.ChartListBox.Size = new System.Drawing.Size(266, 393);
            this.ChartListBox.TabIndex = 1;
            this.ChartListBox.ChangeActive += new Steema.TeeChart.ChangeActiveEventHandler(this.ChartListBoxChangeActive);
            this.ChartListBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.chartListBox1_MouseDown);
            // 
            // bar3
            // 
            this.bar3.AntiAlias = true;
            this.bar3.CanAutoHide = false;
            this.bar3.CanCustomize = false;
            this.bar3.CanMove = false;
            this.bar3.CanReorderTabs = false;
            this.bar3.CanUndock = false;
            this.bar3.Dock = System.Windows.Forms.DockStyle.Top;
            this.bar3.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.bar3.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ChartEnableAllSeries,
            this.ChartDisableAllSeries,
            this.ChartNegateAllSeries,
            this.ChartEditSeriesName,
            this.ChartYAxisDialog,
            this.ChartSeriesDialog,
            this.ChartSeriesDelete});
            this.bar3.Location = new System.Drawing.Point(0, 0);
            this.bar3.Name = "bar3";
            this.bar3.RoundCorners = false;
            this.bar3.Size = new System.Drawing.Size(266, 25);
            this.bar3.Stretch = true;
            this.bar3.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.bar3.TabIndex = 1;
            this.bar3.TabStop = false;
            this.bar3.Text = "bar3";
            // 
            // ChartEnableAllSeries
            // 
            this.ChartEnableAllSeries.Image = global::BranoNex.Properties.Resources.SeriesSelectAll;
            this.ChartEnableAllSeries.Name = "ChartEnableAllSeries";
            this.ChartEnableAllSeries.Text = "Select All";
            this.ChartEnableAllSeries.Tooltip = "Select all Series";
            this.ChartEnableAllSeries.Click += new System.EventHandler(this.ChartEnableAllSeriesClick);
            // 
            // ChartDisableAllSeries
            // 
            this.ChartDisableAllSeries.Image = global::BranoNex.Properties.Resources.SeriesSelectNone;
            this.ChartDisableAllSeries.Name = "ChartDisableAllSeries";
            this.ChartDisableAllSeries.Text = "Unselect All";
            this.ChartDisableAllSeries.Tooltip = "Unselect all Series";
            this.ChartDisableAllSeries.Click += new System.EventHandler(this.ChartDisableAllSeriesClick);
            // 
            // ChartNegateAllSeries
            // 
            this.ChartNegateAllSeries.Image = global::BranoNex.Properties.Resources.SeriesSelectInvert;
            this.ChartNegateAllSeries.Name = "ChartNegateAllSeries";
            this.ChartNegateAllSeries.Text = "Invert";
            this.ChartNegateAllSeries.Tooltip = "Invert Series Selection";
            this.ChartNegateAllSeries.Click += new System.EventHandler(this.ChartNegateAllSeriesClick);
            // 
            // ChartEditSeriesName
            // 
            this.ChartEditSeriesName.BeginGroup = true;
            this.ChartEditSeriesName.Image = global::BranoNex.Properties.Resources.ProjectEditText;
            this.ChartEditSeriesName.Name = "ChartEditSeriesName";
            this.ChartEditSeriesName.Text = "Edit Name";
            this.ChartEditSeriesName.Tooltip = "Edit Series Name";
            this.ChartEditSeriesName.Click += new System.EventHandler(this.ChartEditSeriesNameClick);
            // 
            // ChartYAxisDialog
            // 
            this.ChartYAxisDialog.Image = global::BranoNex.Properties.Resources.AxisEdit;
            this.ChartYAxisDialog.Name = "ChartYAxisDialog";
            this.ChartYAxisDialog.Text = "Edit Y Axis";
            this.ChartYAxisDialog.Tooltip = "Edit Y Axis";
            this.ChartYAxisDialog.Click += new System.EventHandler(this.ChartYAxisDialogClick);
            // 
            // ChartSeriesDialog
            // 
            this.ChartSeriesDialog.Image = global::BranoNex.Properties.Resources.SeriesEdit;
            this.ChartSeriesDialog.Name = "ChartSeriesDialog";
            this.ChartSeriesDialog.Text = "Edit Series";
            this.ChartSeriesDialog.Tooltip = "Edit Series";
            this.ChartSeriesDialog.Click += new System.EventHandler(this.ChartSeriesDialogClick);
            // 
            // ChartSeriesDelete
            // 
            this.ChartSeriesDelete.BeginGroup = true;
            this.ChartSeriesDelete.Enabled = false;
            this.ChartSeriesDelete.Image = global::BranoNex.Properties.Resources.ProjectLöschen;
            this.ChartSeriesDelete.Name = "ChartSeriesDelete";
            this.ChartSeriesDelete.Text = "buttonItem17";
            this.ChartSeriesDelete.Tooltip = "Delete Series";
            this.ChartSeriesDelete.Click += new System.EventHandler(this.ChartSeriesDeleteClick);
            // 
            // MeasureBarContainer
            // 
            this.MeasureBarContainer.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.MeasureBarContainer.Controls.Add(this.MeasureText);
            this.MeasureBarContainer.DisabledBackColor = System.Drawing.Color.Empty;
            this.MeasureBarContainer.Location = new System.Drawing.Point(3, 23);
            this.MeasureBarContainer.Name = "MeasureBarContainer";
            this.MeasureBarContainer.Size = new System.Drawing.Size(266, 418);
            // 
            // 
            // 
            this.MeasureBarContainer.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.MeasureBarContainer.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.MeasureBarContainer.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.MeasureBarContainer.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.MeasureBarContainer.Style.GradientAngle = 90;
            this.MeasureBarContainer.TabIndex = 4;
            // 
            // MeasureText
            // 
            // 
            // 
            // 
            this.MeasureText.Border.Class = "TextBoxBorder";
            this.MeasureText.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.MeasureText.DisabledBackColor = System.Drawing.Color.White;
            this.MeasureText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MeasureText.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MeasureText.Location = new System.Drawing.Point(0, 0);
            this.MeasureText.Multiline = true;
            this.MeasureText.Name = "MeasureText";
            this.MeasureText.PreventEnterBeep = true;
            this.MeasureText.ReadOnly = true;
            this.MeasureText.Size = new System.Drawing.Size(266, 418);
            this.MeasureText.TabIndex = 0;
            // 
            // PropertiesBarContainer
            // 
            this.PropertiesBarContainer.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.PropertiesBarContainer.Controls.Add(this.NodeProperties);
            this.PropertiesBarContainer.DisabledBackColor = System.Drawing.Color.Empty;
            this.PropertiesBarContainer.Location = new System.Drawing.Point(3, 23);
            this.PropertiesBarContainer.Name = "PropertiesBarContainer";
            this.PropertiesBarContainer.Size = new System.Drawing.Size(266, 418);
            // 
            // 
            // 
            this.PropertiesBarContainer.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.PropertiesBarContainer.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.PropertiesBarContainer.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.PropertiesBarContainer.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.PropertiesBarContainer.Style.GradientAngle = 90;
            this.PropertiesBarContainer.TabIndex = 0;
            // 
            // NodeProperties
            // 
            this.NodeProperties.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.NodeProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NodeProperties.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NodeProperties.Location = new System.Drawing.Point(0, 0);
            this.NodeProperties.Multiline = true;
            this.NodeProperties.Name = "NodeProperties";
            this.NodeProperties.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.NodeProperties.Size = new System.Drawing.Size(266, 418);
            this.NodeProperties.TabIndex = 0;
            this.NodeProperties.WordWrap = false;
            // 
            // panelDockContainer1
            // 
            this.panelDockContainer1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.panelDockContainer1.Controls.Add(this.panelEx3);
            this.panelDockContainer1.Controls.Add(this.bar1);
            this.panelDockContainer1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelDockContainer1.Location = new System.Drawing.Point(3, 23);
            this.panelDockContainer1.Name = "panelDockContainer1";
            this.panelDockContainer1.Size = new System.Drawing.Size(266, 418);
        }
	}
}
