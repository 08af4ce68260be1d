#region

using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using BranoNex.Properties;
using ColumnHeader = DevComponents.AdvTree.ColumnHeader;
using ListBox = System.Windows.Forms.ListBox;
using Padding = System.Windows.Forms.Padding;
using TextBox = System.Windows.Forms.TextBox;
using Timer = System.Windows.Forms.Timer;
using WebBrowser = System.Windows.Forms.WebBrowser;

#endregion

namespace BranoNex {
	public partial class MainForm {
		private void InitializeComponent() {
			components = new Container();
			Ribbon = new RibbonControl();
			ToolsPanel = new RibbonPanel();
			DebugRibbon = new RibbonBar();
			itemContainer6 = new ItemContainer();
			LoggingOnOff = new ButtonItem();
			labelItem17 = new LabelItem();
			comboBoxItem1 = new ComboBoxItem();
			comboItem17 = new ComboItem();
			comboItem18 = new ComboItem();
			comboItem19 = new ComboItem();
			comboItem20 = new ComboItem();
			comboItem21 = new ComboItem();
			comboItem22 = new ComboItem();
			itemContainer7 = new ItemContainer();
			LoggingToggleWindow = new ButtonItem();
			LoggingDebugFolder = new ButtonItem();
			itemContainer10 = new ItemContainer();
			LoggingSourceOnOff = new ButtonItem();
			LoggingReceiveData = new ButtonItem();
			LoggingSendData = new ButtonItem();
			ribbonBar11 = new RibbonBar();
			ToolsAddHostToDb = new ButtonItem();
			ribbonBar7 = new RibbonBar();
			ToolsSettingsFolder = new ButtonItem();
			ribbonBar16 = new RibbonBar();
			ToolsChangeTime = new ButtonItem();
			buttonItem26 = new ButtonItem();
			ribbonPanel1 = new RibbonPanel();
			ribbonBar4 = new RibbonBar();
			AnalyseMinMaxAvg = new ButtonItem();
			AnalyseAvgFilter = new ButtonItem();
			ExportPanel = new RibbonPanel();
			ribbonBar13 = new RibbonBar();
			ExportAppScreen = new ButtonItem();
			ExportDeskScreen = new ButtonItem();
			ribbonBar12 = new RibbonBar();
			ExportDatasetToCsv = new ButtonItem();
			ExportDatasetToXml = new ButtonItem();
			ExportDatasetToJson = new ButtonItem();
			ExportDatasetToKml = new ButtonItem();
			ExportDatasetToExcel = new ButtonItem();
			ribbonBar5 = new RibbonBar();
			ExportChartToGraphic = new ButtonItem();
			ExportChartToCsv = new ButtonItem();
			ViewPanel = new RibbonPanel();
			ribbonBar9 = new RibbonBar();
			ViewWinClose = new ButtonItem();
			ViewWinCloseAll = new ButtonItem();
			itemContainer11 = new ItemContainer();
			ViewWinCascade = new ButtonItem();
			ViewWinTileHor = new ButtonItem();
			ViewWinTileVer = new ButtonItem();
			itemContainer12 = new ItemContainer();
			ViewWinMinAll = new ButtonItem();
			ViewWinNormal = new ButtonItem();
			ViewWinMaximize = new ButtonItem();
			ViewWinSwitch = new ButtonItem();
			WindowContainer = new ItemContainer();
			ribbonBar8 = new RibbonBar();
			itemContainer14 = new ItemContainer();
			ViewToolProject = new ButtonItem();
			ViewToolChartControl = new ButtonItem();
			ViewToolMeasure = new ButtonItem();
			itemContainer15 = new ItemContainer();
			ViewToolLogging = new ButtonItem();
			ViewToolProperties = new ButtonItem();
			ViewToolDirectHelp = new ButtonItem();
			ViewToolHideAll = new ButtonItem();
			buttonItem24 = new ButtonItem();
			ProjectPanel = new RibbonPanel();
			ribbonBar6 = new RibbonBar();
			ProjectAddGroup = new ButtonItem();
			EditDelete = new ButtonItem();
			ribbonBar1 = new RibbonBar();
			buttonItem22 = new ButtonItem();
			ProjectAddStaticCombineChart = new ButtonItem();
			ProjectAddStaticQueryChart = new ButtonItem();
			ProjectAddStaticGpsChart = new ButtonItem();
			ProjectAddStaticTable = new ButtonItem();
			ProjectAddLiveChart = new ButtonItem();
			ProjectAddStaticChart = new ButtonItem();
			ProjectAddLiveGauge = new ButtonItem();
			ProjectAddLiveText = new ButtonItem();
			ribbonBar3 = new RibbonBar();
			ProjectAddDevice = new ButtonItem();
			ProjectAddDeviceMonitor = new ButtonItem();
			ProjectAddDeviceAlarming = new ButtonItem();
			HelpPanel = new RibbonPanel();
			ribbonBar15 = new RibbonBar();
			HelpChm = new ButtonItem();
			HelpAbout = new ButtonItem();
			ribbonBar2 = new RibbonBar();
			HelpQuickStart = new ButtonItem();
			HelpQuickStartEn = new ButtonItem();
			HelpQuickStartDe = new ButtonItem();
			HelpProjectWork = new ButtonItem();
			HelpProjectDevice = new ButtonItem();
			HelpProjectViews = new ButtonItem();
			HelpDevelopment = new ButtonItem();
			HelpDevelopmentOfz = new ButtonItem();
			buttonItem3 = new ButtonItem();
			ribbonBar10 = new RibbonBar();
			HelpForum = new ButtonItem();
			HelpContact = new ButtonItem();
			FileMenu = new ApplicationButton();
			itemContainer1 = new ItemContainer();
			itemContainer2 = new ItemContainer();
			itemContainer3 = new ItemContainer();
			FileNew = new ButtonItem();
			FileNewProject = new ButtonItem();
			FileNewConnectRemote = new ButtonItem();
			FileOpenProject = new ButtonItem();
			FileSaveProject = new ButtonItem();
			FileCloseProject = new ButtonItem();
			FileCloseCompressProject = new ButtonItem();
			FileRecentProjectList = new GalleryContainer();
			labelItem8 = new LabelItem();
			buttonItem8 = new ButtonItem();
			buttonItem5 = new ButtonItem();
			buttonItem6 = new ButtonItem();
			buttonItem9 = new ButtonItem();
			itemContainer4 = new ItemContainer();
			buttonItem12 = new ButtonItem();
			buttonItem13 = new ButtonItem();
			ProjectTab = new RibbonTabItem();
			ExportTab = new RibbonTabItem();
			AnalyseTab = new RibbonTabItem();
			ToolsTab = new RibbonTabItem();
			ViewTab = new RibbonTabItem();
			HelpTab = new RibbonTabItem();
			MenuUpDown = new ButtonItem();
			HelpQuickChm = new ButtonItem();
			buttonItem1 = new ButtonItem();
			buttonItem16 = new ButtonItem();
			qatCustomizeItem1 = new QatCustomizeItem();
			RibbonGroupChart = new RibbonTabItemGroup();
			StyleManager = new StyleManager(components);
			BarManager = new DotNetBarManager(components);
			dockButton = new DockSite();
			BarBottom = new Bar();
			LoggingBarContainer = new PanelDockContainer();
			LogBox = new ListBox();
			LoggingBarTab = new DockContainerItem();
			dockLeft = new DockSite();
			BarLeft = new Bar();
			ProjectBarContainer = new PanelDockContainer();
			panelEx2 = new PanelEx();
			ProjTree = new AdvTree();
			columnHeader1 = new ColumnHeader();
			columnHeader2 = new ColumnHeader();
			node1 = new Node();
			node2 = new Node();
			node4 = new Node();
			node5 = new Node();
			node3 = new Node();
			node6 = new Node();
			node7 = new Node();
			node9 = new Node();
			node10 = new Node();
			node11 = new Node();
			node8 = new Node();
			node12 = new Node();
			node13 = new Node();
			cell1 = new Cell();
			buttonItem18 = new ButtonItem();
			node14 = new Node();
			node15 = new Node();
			nodeConnector1 = new NodeConnector();
			elementStyle1 = new ElementStyle();
			elementStyle2 = new ElementStyle();
			bar4 = new Bar();
			ProjExplorerMoveUp = new ButtonItem();
			ProjExplorerMoveDown = new ButtonItem();
			ProjExplorerMakeRoot = new ButtonItem();
			ProjExplorerEditText = new ButtonItem();
			ProjExplorerUpdate = new ButtonItem();
			ProjExplorerDelete = new ButtonItem();
			ProjectBarTab = new DockContainerItem();
			dockRight = new DockSite();
			BarRight = new Bar();
			ChartControlBarContainer = new PanelDockContainer();
			panelEx1 = new PanelEx();
			ChartListBox = new Steema.TeeChart.ChartListBox(components);
			bar3 = new Bar();
			ChartEnableAllSeries = new ButtonItem();
			ChartDisableAllSeries = new ButtonItem();
			ChartNegateAllSeries = new ButtonItem();
			ChartEditSeriesName = new ButtonItem();
			ChartYAxisDialog = new ButtonItem();
			ChartSeriesDialog = new ButtonItem();
			ChartSeriesDelete = new ButtonItem();
			MeasureBarContainer = new PanelDockContainer();
			MeasureText = new TextBoxX();
			PropertiesBarContainer = new PanelDockContainer();
			NodeProperties = new TextBox();
			panelDockContainer1 = new PanelDockContainer();
			panelEx3 = new PanelEx();
			DirectHelp = new WebBrowser();
			bar1 = new Bar();
			DirectHelpHome = new ButtonItem();
			DirectHelpBack = new ButtonItem();
			DirectHelpPrevious = new ButtonItem();
			DirectHelpCopyText = new ButtonItem();
			DirectHelpPrint = new ButtonItem();
			DirectHelpGoFull = new ButtonItem();
			DirectHelpLanguage = new ButtonItem();
			ChartControlBarTab = new DockContainerItem();
			MeasureBarTab = new DockContainerItem();
			PropertiesBarTab = new DockContainerItem();
			DirectHelpBarTab = new DockContainerItem();
			dockSite8 = new DockSite();
			dockSite5 = new DockSite();
			dockSite6 = new DockSite();
			dockSite7 = new DockSite();
			dockTop = new DockSite();
			checkBoxItem1 = new CheckBoxItem();
			LogTimer = new Timer(components);
			contextMenuBar1 = new ContextMenuBar();
			LoggingMenu = new ButtonItem();
			buttonItem38 = new ButtonItem();
			ProjectMenu = new ButtonItem();
			labelItem1 = new LabelItem();
			labelItem2 = new LabelItem();
			itemContainer9 = new ItemContainer();
			ItemFontname = new ComboBoxItem();
			comboItem4 = new ComboItem();
			comboItem5 = new ComboItem();
			comboItem6 = new ComboItem();
			comboItem7 = new ComboItem();
			comboItem8 = new ComboItem();
			comboItem13 = new ComboItem();
			comboItem9 = new ComboItem();
			comboItem10 = new ComboItem();
			comboItem11 = new ComboItem();
			comboItem12 = new ComboItem();
			ItemFontsize = new ComboBoxItem();
			comboItem16 = new ComboItem();
			comboItem1 = new ComboItem();
			comboItem2 = new ComboItem();
			comboItem3 = new ComboItem();
			comboItem14 = new ComboItem();
			comboItem15 = new ComboItem();
			itemContainer5 = new ItemContainer();
			ItemBold = new ButtonItem();
			ItemItalic = new ButtonItem();
			ItemUnderline = new ButtonItem();
			ItemSuperscript = new ButtonItem();
			ItemColor = new ColorPickerDropDown();
			ItemIncrease = new ButtonItem();
			ItemDecrease = new ButtonItem();
			ItemClearStyle = new ButtonItem();
			buttonItem20 = new ButtonItem();
			labelItem3 = new LabelItem();
			ProjPopupSourceConfig = new ButtonItem();
			ProjPopupDeviceToolbox = new ButtonItem();
			labelItem16 = new LabelItem();
			ProjPopupOpenWindow = new ButtonItem();
			labelItem4 = new LabelItem();
			ProjPopupInsertFolder = new ButtonItem();
			ProjPopupMoveUp = new ButtonItem();
			ProjPopupMoveDown = new ButtonItem();
			ProjPopupMoveRoot = new ButtonItem();
			ProjPopupUpdate = new ButtonItem();
			ProjPopupDelete = new ButtonItem();
			SeriesMenu = new ButtonItem();
			labelItem5 = new LabelItem();
			SeriesPopupActive = new ButtonItem();
			SeriesPopupEditName = new ButtonItem();
			SeriesPopupColorPicker = new ColorPickerDropDown();
			SeriesPopupLineWidth = new ButtonItem();
			SeriesPopupLineSize1 = new ButtonItem();
			SeriesPopupLineSize2 = new ButtonItem();
			SeriesPopupLineSize3 = new ButtonItem();
			SeriesPopupGrid = new ButtonItem();
			labelItem13 = new LabelItem();
			SeriesPopupGridHorizontalMajor = new ButtonItem();
			SeriesPopupGridHorizontalMinor = new ButtonItem();
			SeriesPopupGrideditHorizontalMajor = new ButtonItem();
			SeriesPopupGrideditHorizontalMinor = new ButtonItem();
			labelItem14 = new LabelItem();
			SeriesPopupGridVerticalMajor = new ButtonItem();
			SeriesPopupGridVerticalMinor = new ButtonItem();
			SeriesPopupGridEditVerticalMajor = new ButtonItem();
			SeriesPopupGridEditVerticalMinor = new ButtonItem();
			labelItem15 = new LabelItem();
			SeriesPopupGridBothMajor = new ButtonItem();
			SeriesPopupGridBothMinor = new ButtonItem();
			SeriesPopupGridOff = new ButtonItem();
			SeriesPopupDrawAllPoints = new ButtonItem();
			SeriesPopupEditSeries = new ButtonItem();
			labelItem6 = new LabelItem();
			SeriesPopupEndvalue = new ButtonItem();
			SeriesPopupEndvalueAuto = new ButtonItem();
			labelItem9 = new LabelItem();
			SeriesPopupEndvalueMaxAuto = new ButtonItem();
			SeriesPopupEndvalueMaxRound = new ButtonItem();
			SeriesPopupEndvalueMaxTo0 = new ButtonItem();
			MaximumValue = new ControlContainerItem();
			SeriesPopupEndvalueMaxSpin = new DoubleInput();
			labelItem10 = new LabelItem();
			SeriesPopupEndvalueMinAuto = new ButtonItem();
			SeriesPopupEndvalueMinRound = new ButtonItem();
			SeriesPopupEndvalueMinTo0 = new ButtonItem();
			controlContainerItem1 = new ControlContainerItem();
			SeriesPopupEndvalueMinSpin = new DoubleInput();
			SeriesPopupOffset = new ButtonItem();
			labelItem11 = new LabelItem();
			controlContainerItem2 = new ControlContainerItem();
			SeriesPopupOffsetMaxSpin = new IntegerInput();
			labelItem12 = new LabelItem();
			controlContainerItem3 = new ControlContainerItem();
			SeriesPopupOffsetMinSpin = new IntegerInput();
			SeriesPopupOffsetReset = new ButtonItem();
			SeriesPopupNumber = new ButtonItem();
			SeriesPopupNumberNone = new ButtonItem();
			SeriesPopupNumberOne = new ButtonItem();
			SeriesPopupNumberTwo = new ButtonItem();
			SeriesPopupNumberThree = new ButtonItem();
			SeriesPopupNumberAuto = new ButtonItem();
			SeriesPopupInvert = new ButtonItem();
			SeriesPopupLogarithmic = new ButtonItem();
			SeriesPopupOtherSide = new ButtonItem();
			SeriesPopupEditAxis = new ButtonItem();
			labelItem7 = new LabelItem();
			SeriesPopupDelete = new ButtonItem();
			bar2 = new Bar();
			StatusText = new LabelItem();
			itemContainer8 = new ItemContainer();
			TreeUpdateLabel = new LabelItem();
			StatusTimer = new Timer(components);
			buttonItem19 = new ButtonItem();
			buttonItem2 = new ButtonItem();
			buttonItem17 = new ButtonItem();
			LvTooltips = new SuperTooltip();
			Ribbon.SuspendLayout();
			ToolsPanel.SuspendLayout();
			ribbonPanel1.SuspendLayout();
			ExportPanel.SuspendLayout();
			ViewPanel.SuspendLayout();
			ProjectPanel.SuspendLayout();
			HelpPanel.SuspendLayout();
			dockButton.SuspendLayout();
			((ISupportInitialize)(BarBottom)).BeginInit();
			BarBottom.SuspendLayout();
			LoggingBarContainer.SuspendLayout();
			dockLeft.SuspendLayout();
			((ISupportInitialize)(BarLeft)).BeginInit();
			BarLeft.SuspendLayout();
			ProjectBarContainer.SuspendLayout();
			panelEx2.SuspendLayout();
			((ISupportInitialize)(ProjTree)).BeginInit();
			((ISupportInitialize)(bar4)).BeginInit();
			dockRight.SuspendLayout();
			((ISupportInitialize)(BarRight)).BeginInit();
			BarRight.SuspendLayout();
			ChartControlBarContainer.SuspendLayout();
			panelEx1.SuspendLayout();
			((ISupportInitialize)(bar3)).BeginInit();
			MeasureBarContainer.SuspendLayout();
			PropertiesBarContainer.SuspendLayout();
			panelDockContainer1.SuspendLayout();
			panelEx3.SuspendLayout();
			((ISupportInitialize)(bar1)).BeginInit();
			((ISupportInitialize)(contextMenuBar1)).BeginInit();
			((ISupportInitialize)(SeriesPopupEndvalueMaxSpin)).BeginInit();
			((ISupportInitialize)(SeriesPopupEndvalueMinSpin)).BeginInit();
			((ISupportInitialize)(SeriesPopupOffsetMaxSpin)).BeginInit();
			((ISupportInitialize)(SeriesPopupOffsetMinSpin)).BeginInit();
			((ISupportInitialize)(bar2)).BeginInit();
			SuspendLayout();
			// 
			// Ribbon
			// 
			Ribbon.BackColor = System.Drawing.Color.White;
			// 
			// Ribbon.BackgroundStyle
			// 
			Ribbon.BackgroundStyle.CornerType = eCornerType.Square;
			Ribbon.CaptionVisible = true;
			Ribbon.Controls.Add(ProjectPanel);
			Ribbon.Controls.Add(ToolsPanel);
			Ribbon.Controls.Add(ribbonPanel1);
			Ribbon.Controls.Add(ExportPanel);
			Ribbon.Controls.Add(ViewPanel);
			Ribbon.Controls.Add(HelpPanel);
			Ribbon.Dock = DockStyle.Top;
			Ribbon.ForeColor = System.Drawing.Color.Black;
			Ribbon.Items.AddRange(new BaseItem[] {
			                                     	FileMenu,
			                                     	ProjectTab,
			                                     	ExportTab,
			                                     	AnalyseTab,
			                                     	ToolsTab,
			                                     	ViewTab,
			                                     	HelpTab,
			                                     	MenuUpDown,
			                                     	HelpQuickChm
			                                     });
			Ribbon.KeyTipsFont = new System.Drawing.Font("Tahoma", 7F);
			Ribbon.Location = new System.Drawing.Point(5, 1);
			Ribbon.Name = "Ribbon";
			Ribbon.Padding = new Padding(0, 0, 0, 3);
			// 
			// Ribbon.QuickToolbarItems
			// 
			Ribbon.QuickToolbarItems.AddRange(new BaseItem[] {buttonItem1, buttonItem16, qatCustomizeItem1});
			Ribbon.Size = new System.Drawing.Size(1205, 146);
			Ribbon.Style = eDotNetBarStyle.StyleManagerControlled;
			// 
			// Ribbon.SystemText
			// 
			Ribbon.SystemText.MaximizeRibbonText = "&Maximize the Ribbon";
			Ribbon.SystemText.MinimizeRibbonText = "Mi&nimize the Ribbon";
			Ribbon.SystemText.QatAddItemText = "&Add to Quick Access Toolbar";
			Ribbon.SystemText.QatCustomizeMenuLabel = "<b>Customize Quick Access Toolbar</b>";
			Ribbon.SystemText.QatCustomizeText = "&Customize Quick Access Toolbar...";
			Ribbon.SystemText.QatDialogAddButton = "&Add >>";
			Ribbon.SystemText.QatDialogCancelButton = "Cancel";
			Ribbon.SystemText.QatDialogCaption = "Customize Quick Access Toolbar";
			Ribbon.SystemText.QatDialogCategoriesLabel = "&Choose commands from:";
			Ribbon.SystemText.QatDialogOkButton = "OK";
			Ribbon.SystemText.QatDialogPlacementCheckbox = "&Place Quick Access Toolbar below the Ribbon";
			Ribbon.SystemText.QatDialogRemoveButton = "&Remove";
			Ribbon.SystemText.QatPlaceAboveRibbonText = "&Place Quick Access Toolbar above the Ribbon";
			Ribbon.SystemText.QatPlaceBelowRibbonText = "&Place Quick Access Toolbar below the Ribbon";
			Ribbon.SystemText.QatRemoveItemText = "&Remove from Quick Access Toolbar";
			Ribbon.TabGroupHeight = 14;
			Ribbon.TabGroups.AddRange(new RibbonTabItemGroup[]  {RibbonGroupChart});
			Ribbon.TabGroupsVisible = true;
			Ribbon.TabIndex = 0;
			Ribbon.Text = "RibbonControl";
			Ribbon.SelectedRibbonTabChanged += RibbonSelectedRibbonTabChanged;
			// 
			// ToolsPanel
			// 
			ToolsPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			ToolsPanel.Controls.Add(DebugRibbon);
			ToolsPanel.Controls.Add(ribbonBar11);
			ToolsPanel.Controls.Add(ribbonBar7);
			ToolsPanel.Controls.Add(ribbonBar16);
			ToolsPanel.Dock = DockStyle.Fill;
			ToolsPanel.Location = new System.Drawing.Point(0, 54);
			ToolsPanel.Name = "ToolsPanel";
			ToolsPanel.Padding = new Padding(3, 0, 3, 3);
			ToolsPanel.Size = new System.Drawing.Size(1205, 89);
			ToolsPanel.Style.CornerType = eCornerType.Square;
			ToolsPanel.StyleMouseDown.CornerType = eCornerType.Square;
			ToolsPanel.StyleMouseOver.CornerType = eCornerType.Square;
			ToolsPanel.TabIndex = 30;
			ToolsPanel.Visible = false;
			// 
			// DebugRibbon
			// 
			DebugRibbon.AutoOverflowEnabled = true;
			DebugRibbon.BackgroundMouseOverStyle.CornerType = eCornerType.Square;
			DebugRibbon.BackgroundStyle.CornerType = eCornerType.Square;
			DebugRibbon.ContainerControlProcessDialogKey = true;
			DebugRibbon.Dock = DockStyle.Left;
			DebugRibbon.DragDropSupport = true;
			DebugRibbon.Items.AddRange(new BaseItem[] {itemContainer6, itemContainer7, itemContainer10});
			DebugRibbon.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			DebugRibbon.Location = new System.Drawing.Point(275, 0);
			DebugRibbon.Name = "DebugRibbon";
			DebugRibbon.Size = new System.Drawing.Size(264, 86);
			DebugRibbon.Style = eDotNetBarStyle.StyleManagerControlled;
			DebugRibbon.TabIndex = 4;
			DebugRibbon.Text = "Debug";
			DebugRibbon.TitleStyle.CornerType = eCornerType.Square;
			DebugRibbon.TitleStyleMouseOver.CornerType = eCornerType.Square;
			DebugRibbon.Visible = false;
			// 
			// itemContainer6
			// 
			itemContainer6.BackgroundStyle.CornerType = eCornerType.Square;
			itemContainer6.LayoutOrientation = eOrientation.Vertical;
			itemContainer6.Name = "itemContainer6";
			itemContainer6.SubItems.AddRange(new BaseItem[] {LoggingOnOff, labelItem17, comboBoxItem1});
			itemContainer6.TitleStyle.CornerType = eCornerType.Square;
			// 
			// LoggingOnOff
			// 
			LoggingOnOff.Name = "LoggingOnOff";
			LoggingOnOff.SubItemsExpandWidth = 14;
			LoggingOnOff.Text = "on / off";
			// 
			// labelItem17
			// 
			labelItem17.Name = "labelItem17";
			labelItem17.PaddingLeft = 3;
			labelItem17.Text = "LogLevel";
			// 
			// comboBoxItem1
			// 
			comboBoxItem1.DropDownHeight = 106;
			comboBoxItem1.Items.AddRange(new object[] {
			                                          	comboItem17,
			                                          	comboItem18,
			                                          	comboItem19,
			                                          	comboItem20,
			                                          	comboItem21,
			                                          	comboItem22
			                                          });
			comboBoxItem1.Name = "comboBoxItem1";
			comboBoxItem1.Text = "LogLevel";
			// 
			// comboItem17
			// 
			comboItem17.Text = "comboItem17";
			// 
			// comboItem18
			// 
			comboItem18.Text = "comboItem18";
			// 
			// comboItem19
			// 
			comboItem19.Text = "comboItem19";
			// 
			// comboItem20
			// 
			comboItem20.Text = "comboItem20";
			// 
			// comboItem21
			// 
			comboItem21.Text = "comboItem21";
			// 
			// comboItem22
			// 
			comboItem22.Text = "comboItem22";
			// 
			// itemContainer7
			// 
			itemContainer7.BackgroundStyle.CornerType = eCornerType.Square;
			itemContainer7.LayoutOrientation = eOrientation.Vertical;
			itemContainer7.Name = "itemContainer7";
			itemContainer7.SubItems.AddRange(new BaseItem[] {LoggingToggleWindow, LoggingDebugFolder});
			itemContainer7.TitleStyle.CornerType = eCornerType.Square;
			// 
			// LoggingToggleWindow
			// 
			LoggingToggleWindow.AutoCheckOnClick = true;
			LoggingToggleWindow.Checked = true;
			LoggingToggleWindow.Name = "LoggingToggleWindow";
			LoggingToggleWindow.SubItemsExpandWidth = 14;
			LoggingToggleWindow.Text = "Toggle Log Window";
			LoggingToggleWindow.Click += LoggingToggleWindow_Click;
			// 
			// LoggingDebugFolder
			// 
			LoggingDebugFolder.Name = "LoggingDebugFolder";
			LoggingDebugFolder.SubItemsExpandWidth = 14;
			LoggingDebugFolder.Text = "Open Debug Folder";
			// 
			// itemContainer10
			// 
			itemContainer10.BackgroundStyle.CornerType = eCornerType.Square;
			itemContainer10.LayoutOrientation = eOrientation.Vertical;
			itemContainer10.Name = "itemContainer10";
			itemContainer10.SubItems.AddRange(new BaseItem[] {LoggingSourceOnOff, LoggingReceiveData, LoggingSendData});
			itemContainer10.TitleStyle.CornerType = eCornerType.Square;
			// 
			// LoggingSourceOnOff
			// 
			LoggingSourceOnOff.Name = "LoggingSourceOnOff";
			LoggingSourceOnOff.SubItemsExpandWidth = 14;
			LoggingSourceOnOff.Text = "Source Logging";
			// 
			// LoggingReceiveData
			// 
			LoggingReceiveData.Name = "LoggingReceiveData";
			LoggingReceiveData.SubItemsExpandWidth = 14;
			LoggingReceiveData.Text = "Receive Data";
			// 
			// LoggingSendData
			// 
			LoggingSendData.Name = "LoggingSendData";
			LoggingSendData.SubItemsExpandWidth = 14;
			LoggingSendData.Text = "Send Data";
			// 
			// ribbonBar11
			// 
			ribbonBar11.AutoOverflowEnabled = true;
			ribbonBar11.BackgroundMouseOverStyle.CornerType = eCornerType.Square;
			ribbonBar11.BackgroundStyle.CornerType = eCornerType.Square;
			ribbonBar11.ContainerControlProcessDialogKey = true;
			ribbonBar11.Dock = DockStyle.Left;
			ribbonBar11.DragDropSupport = true;
			ribbonBar11.Items.AddRange(new BaseItem[] {ToolsAddHostToDb});
			ribbonBar11.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			ribbonBar11.Location = new System.Drawing.Point(214, 0);
			ribbonBar11.Name = "ribbonBar11";
			ribbonBar11.Size = new System.Drawing.Size(61, 86);
			ribbonBar11.Style = eDotNetBarStyle.StyleManagerControlled;
			ribbonBar11.TabIndex = 0;
			ribbonBar11.Text = "Database";
			ribbonBar11.TitleStyle.CornerType = eCornerType.Square;
			ribbonBar11.TitleStyleMouseOver.CornerType = eCornerType.Square;
			// 
			// ToolsAddHostToDb
			// 
			ToolsAddHostToDb.ButtonStyle = eButtonStyle.ImageAndText;
			ToolsAddHostToDb.Image = (System.Drawing.Image)(Resources.Database_Add_Host);
			ToolsAddHostToDb.ImagePosition = eImagePosition.Top;
			ToolsAddHostToDb.Name = "ToolsAddHostToDb";
			ToolsAddHostToDb.SubItemsExpandWidth = 14;
			ToolsAddHostToDb.Text = "Add Host to DB";
			ToolsAddHostToDb.Click += ToolsAddHostToDb_Click;
			// 
			// ribbonBar7
			// 
			ribbonBar7.AutoOverflowEnabled = true;
			ribbonBar7.BackgroundMouseOverStyle.CornerType = eCornerType.Square;
			ribbonBar7.BackgroundStyle.CornerType = eCornerType.Square;
			ribbonBar7.ContainerControlProcessDialogKey = true;
			ribbonBar7.Dock = DockStyle.Left;
			ribbonBar7.DragDropSupport = true;
			ribbonBar7.Items.AddRange(new BaseItem[] {ToolsSettingsFolder});
			ribbonBar7.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			ribbonBar7.Location = new System.Drawing.Point(129, 0);
			ribbonBar7.Name = "ribbonBar7";
			ribbonBar7.Size = new System.Drawing.Size(85, 86);
			ribbonBar7.Style = eDotNetBarStyle.StyleManagerControlled;
			ribbonBar7.TabIndex = 1;
			ribbonBar7.Text = "Special";
			ribbonBar7.TitleStyle.CornerType = eCornerType.Square;
			ribbonBar7.TitleStyleMouseOver.CornerType = eCornerType.Square;
			// 
			// ToolsSettingsFolder
			// 
			ToolsSettingsFolder.ButtonStyle = eButtonStyle.ImageAndText;
			ToolsSettingsFolder.Image = (System.Drawing.Image)(Resources.ToolsSettingsFolder);
			ToolsSettingsFolder.ImagePosition = eImagePosition.Top;
			ToolsSettingsFolder.Name = "ToolsSettingsFolder";
			ToolsSettingsFolder.SubItemsExpandWidth = 14;
			ToolsSettingsFolder.Text = "Open Settings Folder";
			ToolsSettingsFolder.Click += buttonItem27_Click;
			// 
			// ribbonBar16
			// 
			ribbonBar16.AutoOverflowEnabled = true;
			ribbonBar16.BackgroundMouseOverStyle.CornerType = eCornerType.Square;
			ribbonBar16.BackgroundStyle.CornerType = eCornerType.Square;
			ribbonBar16.ContainerControlProcessDialogKey = true;
			ribbonBar16.Dock = DockStyle.Left;
			ribbonBar16.DragDropSupport = true;
			ribbonBar16.Items.AddRange(new BaseItem[] {ToolsChangeTime, buttonItem26});
			ribbonBar16.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			ribbonBar16.Location = new System.Drawing.Point(3, 0);
			ribbonBar16.Name = "ribbonBar16";
			ribbonBar16.Size = new System.Drawing.Size(126, 86);
			ribbonBar16.Style = eDotNetBarStyle.StyleManagerControlled;
			ribbonBar16.TabIndex = 3;
			ribbonBar16.Text = "Data";
			ribbonBar16.TitleStyle.CornerType = eCornerType.Square;
			ribbonBar16.TitleStyleMouseOver.CornerType = eCornerType.Square;
			// 
			// ToolsChangeTime
			// 
			ToolsChangeTime.ButtonStyle = eButtonStyle.ImageAndText;
			ToolsChangeTime.Image = (System.Drawing.Image)(Resources.TimeChangeStart);
			ToolsChangeTime.ImagePosition = eImagePosition.Top;
			ToolsChangeTime.Name = "ToolsChangeTime";
			ToolsChangeTime.SubItemsExpandWidth = 14;
			ToolsChangeTime.Text = "Change Start Time";
			ToolsChangeTime.Click += buttonItem23_Click;
			// 
			// buttonItem26
			// 
			buttonItem26.Name = "buttonItem26";
			buttonItem26.SubItemsExpandWidth = 14;
			buttonItem26.Text = "<font color=\"#ED1C24\"><b>Fix End Id</b></font>";
			buttonItem26.Visible = false;
			// 
			// ribbonPanel1
			// 
			ribbonPanel1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			ribbonPanel1.Controls.Add(ribbonBar4);
			ribbonPanel1.Dock = DockStyle.Fill;
			ribbonPanel1.Location = new System.Drawing.Point(0, 54);
			ribbonPanel1.Name = "ribbonPanel1";
			ribbonPanel1.Padding = new Padding(3, 0, 3, 3);
			ribbonPanel1.Size = new System.Drawing.Size(1205, 89);
			ribbonPanel1.Style.CornerType = eCornerType.Square;
			ribbonPanel1.StyleMouseDown.CornerType = eCornerType.Square;
			ribbonPanel1.StyleMouseOver.CornerType = eCornerType.Square;
			ribbonPanel1.TabIndex = 61;
			ribbonPanel1.Visible = false;
			// 
			// ribbonBar4
			// 
			ribbonBar4.AutoOverflowEnabled = true;
			ribbonBar4.BackgroundMouseOverStyle.CornerType = eCornerType.Square;
			ribbonBar4.BackgroundStyle.CornerType = eCornerType.Square;
			ribbonBar4.ContainerControlProcessDialogKey = true;
			ribbonBar4.Dock = DockStyle.Left;
			ribbonBar4.DragDropSupport = true;
			ribbonBar4.Items.AddRange(new BaseItem[] {AnalyseMinMaxAvg, AnalyseAvgFilter});
			ribbonBar4.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			ribbonBar4.Location = new System.Drawing.Point(3, 0);
			ribbonBar4.Name = "ribbonBar4";
			ribbonBar4.Size = new System.Drawing.Size(107, 86);
			ribbonBar4.Style = eDotNetBarStyle.StyleManagerControlled;
			ribbonBar4.TabIndex = 0;
			ribbonBar4.Text = "Dataset";
			ribbonBar4.TitleStyle.CornerType = eCornerType.Square;
			ribbonBar4.TitleStyleMouseOver.CornerType = eCornerType.Square;
			// 
			// AnalyseMinMaxAvg
			// 
			AnalyseMinMaxAvg.Image = (System.Drawing.Image)(Resources.AnalyseMinMax);
			AnalyseMinMaxAvg.ImagePosition = eImagePosition.Top;
			AnalyseMinMaxAvg.Name = "AnalyseMinMaxAvg";
			AnalyseMinMaxAvg.SubItemsExpandWidth = 14;
			AnalyseMinMaxAvg.Text = "Min Max Average";
			AnalyseMinMaxAvg.Click += buttonItem21_Click_1;
			// 
			// AnalyseAvgFilter
			// 
			AnalyseAvgFilter.Image = (System.Drawing.Image)(Resources.AnalyseAvgFiltered);
			AnalyseAvgFilter.ImagePosition = eImagePosition.Top;
			AnalyseAvgFilter.Name = "AnalyseAvgFilter";
			AnalyseAvgFilter.SubItemsExpandWidth = 14;
			AnalyseAvgFilter.Text = "Average Filtered";
			AnalyseAvgFilter.Click += buttonItem25_Click;
			// 
			// ExportPanel
			// 
			ExportPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			ExportPanel.Controls.Add(ribbonBar13);
			ExportPanel.Controls.Add(ribbonBar12);
			ExportPanel.Controls.Add(ribbonBar5);
			ExportPanel.Dock = DockStyle.Fill;
			ExportPanel.Location = new System.Drawing.Point(0, 54);
			ExportPanel.Name = "ExportPanel";
			ExportPanel.Padding = new Padding(3, 0, 3, 3);
			ExportPanel.Size = new System.Drawing.Size(1205, 89);
			ExportPanel.Style.CornerType = eCornerType.Square;
			ExportPanel.StyleMouseDown.CornerType = eCornerType.Square;
			ExportPanel.StyleMouseOver.CornerType = eCornerType.Square;
			ExportPanel.TabIndex = 20;
			ExportPanel.Visible = false;
			// 
			// ribbonBar13
			// 
			ribbonBar13.AutoOverflowEnabled = true;
			ribbonBar13.BackgroundMouseOverStyle.CornerType = eCornerType.Square;
			ribbonBar13.BackgroundStyle.CornerType = eCornerType.Square;
			ribbonBar13.ContainerControlProcessDialogKey = true;
			ribbonBar13.Dock = DockStyle.Left;
			ribbonBar13.DragDropSupport = true;
			ribbonBar13.Items.AddRange(new BaseItem[] {ExportAppScreen, ExportDeskScreen});
			ribbonBar13.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			ribbonBar13.Location = new System.Drawing.Point(314, 0);
			ribbonBar13.Name = "ribbonBar13";
			ribbonBar13.Size = new System.Drawing.Size(136, 86);
			ribbonBar13.Style = eDotNetBarStyle.StyleManagerControlled;
			ribbonBar13.TabIndex = 2;
			ribbonBar13.Text = "Special";
			ribbonBar13.TitleStyle.CornerType = eCornerType.Square;
			ribbonBar13.TitleStyleMouseOver.CornerType = eCornerType.Square;
			// 
			// ExportAppScreen
			// 
			ExportAppScreen.ButtonStyle = eButtonStyle.ImageAndText;
			ExportAppScreen.Image = (System.Drawing.Image)(Resources.ExportAppScreenshot);
			ExportAppScreen.ImagePosition = eImagePosition.Top;
			ExportAppScreen.Name = "ExportAppScreen";
			ExportAppScreen.SubItemsExpandWidth = 14;
			ExportAppScreen.Tag = "App";
			ExportAppScreen.Text = "Application Screenshot";
			ExportAppScreen.Click += ExportScreenshotClick;
			// 
			// ExportDeskScreen
			// 
			ExportDeskScreen.ButtonStyle = eButtonStyle.ImageAndText;
			ExportDeskScreen.Image = (System.Drawing.Image)(Resources.ExportMonitorScreenshot);
			ExportDeskScreen.ImagePosition = eImagePosition.Top;
			ExportDeskScreen.Name = "ExportDeskScreen";
			ExportDeskScreen.SubItemsExpandWidth = 14;
			ExportDeskScreen.Tag = "Screen";
			ExportDeskScreen.Text = "Desktop Screenshot";
			ExportDeskScreen.Click += ExportScreenshotClick;
			// 
			// ribbonBar12
			// 
			ribbonBar12.AutoOverflowEnabled = true;
			ribbonBar12.BackgroundMouseOverStyle.CornerType = eCornerType.Square;
			ribbonBar12.BackgroundStyle.CornerType = eCornerType.Square;
			ribbonBar12.ContainerControlProcessDialogKey = true;
			ribbonBar12.Dock = DockStyle.Left;
			ribbonBar12.DragDropSupport = true;
			ribbonBar12.Items.AddRange(new BaseItem[] {ExportDatasetToCsv, ExportDatasetToXml, ExportDatasetToJson, ExportDatasetToKml, ExportDatasetToExcel});
			ribbonBar12.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			ribbonBar12.Location = new System.Drawing.Point(98, 0);
			ribbonBar12.Name = "ribbonBar12";
			ribbonBar12.Size = new System.Drawing.Size(216, 86);
			ribbonBar12.Style = eDotNetBarStyle.StyleManagerControlled;
			ribbonBar12.TabIndex = 1;
			ribbonBar12.Text = "Dataset";
			ribbonBar12.TitleStyle.CornerType = eCornerType.Square;
			ribbonBar12.TitleStyleMouseOver.CornerType = eCornerType.Square;
			// 
			// ExportDatasetToCsv
			// 
			ExportDatasetToCsv.ButtonStyle = eButtonStyle.ImageAndText;
			ExportDatasetToCsv.Image = (System.Drawing.Image)(Resources.ExportDatasetToCsv);
			ExportDatasetToCsv.ImagePosition = eImagePosition.Top;
			ExportDatasetToCsv.Name = "ExportDatasetToCsv";
			ExportDatasetToCsv.SubItemsExpandWidth = 14;
			ExportDatasetToCsv.Tag = "CSV";
			ExportDatasetToCsv.Text = "CSV";
			ExportDatasetToCsv.Click += ExportDatasetClick;
			// 
			// ExportDatasetToXml
			// 
			ExportDatasetToXml.ButtonStyle = eButtonStyle.ImageAndText;
			ExportDatasetToXml.Image = (System.Drawing.Image)(Resources.ExportDatasetToXml);
			ExportDatasetToXml.ImagePosition = eImagePosition.Top;
			ExportDatasetToXml.Name = "ExportDatasetToXml";
			ExportDatasetToXml.SubItemsExpandWidth = 14;
			ExportDatasetToXml.Tag = "XML";
			ExportDatasetToXml.Text = "XML";
			ExportDatasetToXml.Click += ExportDatasetClick;
			// 
			// ExportDatasetToJson
			// 
			ExportDatasetToJson.ButtonStyle = eButtonStyle.ImageAndText;
			ExportDatasetToJson.Image = (System.Drawing.Image)(Resources.ExportDatasetToJson);
			ExportDatasetToJson.ImagePosition = eImagePosition.Top;
			ExportDatasetToJson.Name = "ExportDatasetToJson";
			ExportDatasetToJson.SubItemsExpandWidth = 14;
			ExportDatasetToJson.Tag = "JSON";
			ExportDatasetToJson.Text = "JSON";
			ExportDatasetToJson.Click += ExportDatasetClick;
			// 
			// ExportDatasetToKml
			// 
			ExportDatasetToKml.ButtonStyle = eButtonStyle.ImageAndText;
			ExportDatasetToKml.Image = (System.Drawing.Image)(Resources.ExportDatasetToKml);
			ExportDatasetToKml.ImagePosition = eImagePosition.Top;
			ExportDatasetToKml.Name = "ExportDatasetToKml";
			ExportDatasetToKml.SubItemsExpandWidth = 14;
			ExportDatasetToKml.Tag = "KML";
			ExportDatasetToKml.Text = "KML";
			ExportDatasetToKml.Click += ExportDatasetClick;
			// 
			// ExportDatasetToExcel
			// 
			ExportDatasetToExcel.Enabled = false;
			ExportDatasetToExcel.Image = (System.Drawing.Image)(Resources.ExportDatasetToXlsx);
			ExportDatasetToExcel.ImagePosition = eImagePosition.Top;
			ExportDatasetToExcel.Name = "ExportDatasetToExcel";
			ExportDatasetToExcel.SubItemsExpandWidth = 14;
			ExportDatasetToExcel.Text = "EXCEL";
			ExportDatasetToExcel.Visible = false;
			// 
			// ribbonBar5
			// 
			ribbonBar5.AutoOverflowEnabled = true;
			ribbonBar5.BackgroundMouseOverStyle.CornerType = eCornerType.Square;
			ribbonBar5.BackgroundStyle.CornerType = eCornerType.Square;
			InitializeComponentPart2();
			InitializeComponentPart3();
			InitializeComponentPart4();
			InitializeComponentPart5();
		}
	}
}
