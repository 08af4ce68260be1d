/*
 * Sets up the help toolbar, dock sites and context menus, and attaches their event handlers.
 */
#pragma warning disable 1591, 1573

using System.Drawing;

using System.Windows.Forms;


namespace  BranoNex
{

    public partial class MainForm
	{
#region InitializeComponent

/// <summary>
/// Several items share one handler and differ only by their Tag string.
/// </summary>
private void InitializeComponentPart4()
{
    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));

    // 
    // panelDockContainer1
    // 
    this.panelDockContainer1.Style.Alignment = System.Drawing.StringAlignment.Center;
    this.panelDockContainer1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
    this.panelDockContainer1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
    this.panelDockContainer1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
    this.panelDockContainer1.Style.GradientAngle = 90;
    this.panelDockContainer1.TabIndex = 6;
    // 
    // panelEx3
    // 
    this.panelEx3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
    this.panelEx3.CanvasColor = System.Drawing.SystemColors.Control;
    this.panelEx3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
    this.panelEx3.Controls.Add(this.DirectHelp);
    this.panelEx3.DisabledBackColor = System.Drawing.Color.Empty;
    this.panelEx3.Dock = System.Windows.Forms.DockStyle.Fill;
    this.panelEx3.Location = new System.Drawing.Point(0, 25);
    this.panelEx3.Name = "panelEx3";
    this.panelEx3.Size = new System.Drawing.Size(266, 393);
    // 
    // 
    // 
    this.panelEx3.Style.Alignment = System.Drawing.StringAlignment.Center;
    this.panelEx3.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
    this.panelEx3.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
    this.panelEx3.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
    this.panelEx3.Style.BorderWidth = 0;
    this.panelEx3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
    this.panelEx3.Style.GradientAngle = 90;
    this.panelEx3.TabIndex = 2;
    this.panelEx3.Text = "panelEx3";
    this.panelEx3.ThemeAware = true;
    // 
    // DirectHelp
    // 
    this.DirectHelp.Dock = System.Windows.Forms.DockStyle.Fill;
    this.DirectHelp.Location = new System.Drawing.Point(0, 0);
    this.DirectHelp.MinimumSize = new System.Drawing.Size(20, 20);
    this.DirectHelp.Name = "DirectHelp";
    this.DirectHelp.Size = new System.Drawing.Size(266, 393);
    this.DirectHelp.TabIndex = 15;
    this.DirectHelp.DocumentCompleted +=this.DirectHelp_DocumentCompleted;
    // 
    // bar1
    // 
    this.bar1.AntiAlias = true;
    this.bar1.CanAutoHide = false;
    this.bar1.CanCustomize = false;
    this.bar1.CanDockBottom = false;
    this.bar1.CanDockTab = false;
    this.bar1.CanMove = false;
    this.bar1.CanReorderTabs = false;
    this.bar1.CanUndock = false;
    this.bar1.Dock = System.Windows.Forms.DockStyle.Top;
    this.bar1.Font = new System.Drawing.Font("Segoe UI", 9F);
    this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
        this.DirectHelpHome,
        this.DirectHelpBack,
        this.DirectHelpPrevious,
        this.DirectHelpCopyText,
        this.DirectHelpPrint,
        this.DirectHelpGoFull,
        this.DirectHelpLanguage});
    this.bar1.Location = new System.Drawing.Point(0, 0);
    this.bar1.Name = "bar1";
    this.bar1.RoundCorners = false;
    this.bar1.Size = new System.Drawing.Size(266, 25);
    this.bar1.Stretch = true;
    this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
    this.bar1.TabIndex = 1;
    this.bar1.TabStop = false;
    this.bar1.Text = "prnt";
    // 
    // DirectHelpHome
    // 
    this.DirectHelpHome.Image = BranoNex.Properties.Resources.DirectHelpHome;
    this.DirectHelpHome.Name = "DirectHelpHome";
    this.DirectHelpHome.Text = "Home";
    this.DirectHelpHome.Tooltip = "Overview";
    this.DirectHelpHome.Click += this.DirectHelpHomeClick;
    // 
    // DirectHelpBack
    // 
    this.DirectHelpBack.Image = BranoNex.Properties.Resources.DirectHelpBack;
    this.DirectHelpBack.Name = "DirectHelpBack";
    this.DirectHelpBack.Text = "<";
    this.DirectHelpBack.Tooltip = "Back";
    this.DirectHelpBack.Click += this.DirectHelpBackClick;
    // 
    // DirectHelpPrevious
    // 
    this.DirectHelpPrevious.Image = BranoNex.Properties.Resources.DirectHelpVor;
    this.DirectHelpPrevious.Name = "DirectHelpPrevious";
    this.DirectHelpPrevious.Text = ">";
    this.DirectHelpPrevious.Tooltip = "Previous";
    this.DirectHelpPrevious.Click += this.DirectHelpPreviousClick;
    // 
    // DirectHelpCopyText
    // 
    this.DirectHelpCopyText.Image = BranoNex.Properties.Resources.DirectHelpCopy;
    this.DirectHelpCopyText.Name = "DirectHelpCopyText";
    this.DirectHelpCopyText.Text = "cpy";
    this.DirectHelpCopyText.Tooltip = "Copy Text";
    this.DirectHelpCopyText.Click += this.DirectHelpCopyTextClick;
    // 
    // DirectHelpPrint
    // 
    this.DirectHelpPrint.Image = BranoNex.Properties.Resources.DirectHelpPrint;
    this.DirectHelpPrint.Name = "DirectHelpPrint";
    this.DirectHelpPrint.Text = "prnt";
    this.DirectHelpPrint.Tooltip = "Print Page";
    this.DirectHelpPrint.Click += this.DirectHelpPrintClick;
    // 
    // DirectHelpGoFull
    // 
    this.DirectHelpGoFull.Image = BranoNex.Properties.Resources.DirectHelpFullHelp;
    this.DirectHelpGoFull.Name = "DirectHelpGoFull";
    this.DirectHelpGoFull.Text = "GoFull";
    this.DirectHelpGoFull.Tooltip = "Show Full Manual";
    this.DirectHelpGoFull.Click += this.DirectHelpGoFullClick;
    // 
    // DirectHelpLanguage
    // 
    this.DirectHelpLanguage.Image = BranoNex.Properties.Resources.DirectHelpDeu;
    this.DirectHelpLanguage.Name = "DirectHelpLanguage";
    this.DirectHelpLanguage.Tag = "0";
    this.DirectHelpLanguage.Text = "DeuEng";
    this.DirectHelpLanguage.Tooltip = "Switch DE / EN,US";
    this.DirectHelpLanguage.Click += this.DirectHelpLanguageClick;
    // 
    // ChartControlBarTab
    // 
    this.ChartControlBarTab.Control = this.ChartControlBarContainer;
    this.ChartControlBarTab.Name = "ChartControlBarTab";
    this.ChartControlBarTab.Text = "Chart Control";
    // 
    // MeasureBarTab
    // 
    this.MeasureBarTab.Control = this.MeasureBarContainer;
    this.MeasureBarTab.Name = "MeasureBarTab";
    this.MeasureBarTab.Text = "Measure";
    // 
    // PropertiesBarTab
    // 
    this.PropertiesBarTab.Control = this.PropertiesBarContainer;
    this.PropertiesBarTab.Name = "PropertiesBarTab";
    this.PropertiesBarTab.Text = "Properties";
    // 
    // DirectHelpBarTab
    // 
    this.DirectHelpBarTab.Control = this.panelDockContainer1;
    this.DirectHelpBarTab.Name = "DirectHelpBarTab";
    this.DirectHelpBarTab.Text = "Direct Help";
    // 
    // dockSite8
    // 
    this.dockSite8.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
    this.dockSite8.Dock = System.Windows.Forms.DockStyle.Bottom;
    this.dockSite8.Location = new System.Drawing.Point(5, 724);
    this.dockSite8.Name = "dockSite8";
    this.dockSite8.Size = new System.Drawing.Size(1205, 0);
    this.dockSite8.TabIndex = 9;
    this.dockSite8.TabStop = false;
    // 
    // dockSite5
    // 
    this.dockSite5.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
    this.dockSite5.Dock = System.Windows.Forms.DockStyle.Left;
    this.dockSite5.Location = new System.Drawing.Point(5, 1);
    this.dockSite5.Name = "dockSite5";
    this.dockSite5.Size = new System.Drawing.Size(0, 723);
    this.dockSite5.TabIndex = 6;
    this.dockSite5.TabStop = false;
    // 
    // dockSite6
    // 
    this.dockSite6.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
    this.dockSite6.Dock = System.Windows.Forms.DockStyle.Right;
    this.dockSite6.Location = new System.Drawing.Point(1210, 1);
    this.dockSite6.Name = "dockSite6";
    this.dockSite6.Size = new System.Drawing.Size(0, 723);
    this.dockSite6.TabIndex = 7;
    this.dockSite6.TabStop = false;
    // 
    // dockSite7
    // 
    this.dockSite7.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
    this.dockSite7.Dock = System.Windows.Forms.DockStyle.Top;
    this.dockSite7.Location = new System.Drawing.Point(5, 1);
    this.dockSite7.Name = "dockSite7";
    this.dockSite7.Size = new System.Drawing.Size(1205, 0);
    this.dockSite7.TabIndex = 8;
    this.dockSite7.TabStop = false;
    // 
    // dockTop
    // 
    this.dockTop.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
    this.dockTop.Dock = System.Windows.Forms.DockStyle.Top;
    this.dockTop.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
    this.dockTop.Location = new System.Drawing.Point(5, 1);
    this.dockTop.Name = "dockTop";
    this.dockTop.Size = new System.Drawing.Size(1205, 0);
    this.dockTop.TabIndex = 4;
    this.dockTop.TabStop = false;
    // 
    // checkBoxItem1
    // 
    this.checkBoxItem1.Checked = true;
    this.checkBoxItem1.CheckState = System.Windows.Forms.CheckState.Checked;
    this.checkBoxItem1.Name = "checkBoxItem1";
    // 
    // LogTimer
    // 
    this.LogTimer.Interval = 500;
    this.LogTimer.Tick +=this.LogTimerTick;
    // 
    // contextMenuBar1
    // 
    this.contextMenuBar1.AntiAlias = true;
    this.contextMenuBar1.Font = new System.Drawing.Font("Segoe UI", 9F);
    this.contextMenuBar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
        this.SeriesMenu,
        this.ProjectMenu,
        this.LoggingMenu});
    this.contextMenuBar1.Location = new System.Drawing.Point(804, 170);
    this.contextMenuBar1.Name = "contextMenuBar1";
    this.contextMenuBar1.Size = new System.Drawing.Size(105, 69);
    this.contextMenuBar1.Stretch = true;
    this.contextMenuBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
    this.contextMenuBar1.TabIndex = 11;
    this.contextMenuBar1.TabStop = false;
    this.contextMenuBar1.Text = "ContextMenuBar";
    // 
    // LoggingMenu
    // 
    this.LoggingMenu.AutoExpandOnClick = true;
    this.LoggingMenu.Name = "LoggingMenu";
    this.LoggingMenu.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
        this.buttonItem38});
    this.LoggingMenu.Text = "LoggingMenu";
    // 
    // buttonItem38
    // 
    this.buttonItem38.Image = global::BranoNex.Properties.Resources.DebugLogCopyAll;
    this.buttonItem38.Name = "buttonItem38";
    this.buttonItem38.Text = "Copy All";
    this.buttonItem38.Click +=this.buttonItem38_Click;
    // 
    // ProjectMenu
    // 
    this.ProjectMenu.AutoCollapseOnClick = false;
    this.ProjectMenu.AutoExpandOnClick = true;
    this.ProjectMenu.Name = "ProjectMenu";
    this.ProjectMenu.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
        this.labelItem1,
        this.itemContainer9,
        this.itemContainer5,
        this.buttonItem20,
        this.labelItem3,
        this.ProjPopupSourceConfig,
        this.ProjPopupDeviceToolbox,
        this.labelItem16,
        this.ProjPopupOpenWindow,
        this.labelItem4,
        this.ProjPopupInsertFolder,
        this.ProjPopupMoveUp,
        this.ProjPopupMoveDown,
        this.ProjPopupMoveRoot,
        this.ProjPopupUpdate,
        this.ProjPopupDelete});
    this.ProjectMenu.Text = "ProjectMenu";
    this.ProjectMenu.PopupOpen += this.ProjectMenu_PopupOpen;
    // 
    // labelItem1
    // 
    this.labelItem1.BackColor = System.Drawing.Color.FromArgb(221, 231, 238);
    this.labelItem1.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
    this.labelItem1.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
    this.labelItem1.ForeColor = System.Drawing.Color.FromArgb(0, 21, 110);
    this.labelItem1.Name = "labelItem1";
    this.labelItem1.PaddingBottom = 1;
    this.labelItem1.PaddingLeft = 10;
    this.labelItem1.PaddingTop = 1;
    this.labelItem1.SingleLineColor = System.Drawing.Color.FromArgb(197, 197, 197);
    this.labelItem1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
        this.labelItem2});
    this.labelItem1.Text = "Item Style";
    // 
    // labelItem2
    // 
    this.labelItem2.BackColor = System.Drawing.Color.FromArgb(221, 231, 238);
    this.labelItem2.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
    this.labelItem2.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
    this.labelItem2.ForeColor = System.Drawing.Color.FromArgb(0, 21, 110);
    this.labelItem2.Name = "labelItem2";
    this.labelItem2.PaddingBottom = 1;
    this.labelItem2.PaddingLeft = 10;
    this.labelItem2.PaddingTop = 1;
    this.labelItem2.SingleLineColor = System.Drawing.Color.FromArgb(197, 197, 197);
    this.labelItem2.Text = "Item Style";
    // 
    // itemContainer9
    // 
    this.itemContainer9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
    this.itemContainer9.Name = "itemContainer9";
    this.itemContainer9.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
        this.ItemFontname,
        this.ItemFontsize});
    this.itemContainer9.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
    // 
    // ItemFontname
    // 
    this.ItemFontname.ComboWidth = 118;
    this.ItemFontname.DropDownHeight = 106;
    this.ItemFontname.ItemHeight = 14;
    this.ItemFontname.Items.AddRange(new object[] {
        this.comboItem4,
        this.comboItem5,
        this.comboItem6,
        this.comboItem7,
        this.comboItem8,
        this.comboItem13,
        this.comboItem9,
        this.comboItem10,
        this.comboItem11,
        this.comboItem12});
    this.ItemFontname.Name = "ItemFontname";
    this.ItemFontname.Text = "comboBoxItem2";
    this.ItemFontname.SelectedIndexChanged +=this.ItemFontname_SelectedIndexChanged;
    // 
    // comboItem4
    // 
    this.comboItem4.FontName = "Arial";
    this.comboItem4.Text = "Arial";
    // 
    // comboItem5
    // 
    this.comboItem5.FontName = "Arial Black";
    this.comboItem5.Text = "Arial Black";
    // 
    // comboItem6
    // 
    this.comboItem6.FontName = "Courier New";
    this.comboItem6.Text = "Courier New";
    // 
    // comboItem7
    // 
    this.comboItem7.FontName = "Helvetica";
    this.comboItem7.Text = "Helvetica";
    // 
    // comboItem8
    // 
    this.comboItem8.FontName = "Impact";
    this.comboItem8.Text = "Impact";
    // 
    // comboItem13
    // 
    this.comboItem13.FontName = "Microsoft Sans Serif";
    this.comboItem13.Text = "Microsoft Sans Serif";
    // 
    // comboItem9
    // 
    this.comboItem9.FontName = "Tahoma";
    this.comboItem9.Text = "Tahoma";
    // 
    // comboItem10
    // 
    this.comboItem10.FontName = "Times New Roman";
    this.comboItem10.Text = "Times New Roman";
    // 
    // comboItem11
    // 
    this.comboItem11.FontName = "Trebuchet MS";
    this.comboItem11.Text = "Trebuchet MS";
    // 
    // comboItem12
    // 
    this.comboItem12.FontName = "Verdana";
    this.comboItem12.Text = "Verdana";
    // 
    // ItemFontsize
    // 
    this.ItemFontsize.ComboWidth = 40;
    this.ItemFontsize.DropDownHeight = 106;
    this.ItemFontsize.ItemHeight = 14;
    this.ItemFontsize.Items.AddRange(new object[] {
        this.comboItem16,
        this.comboItem1,
        this.comboItem2,
        this.comboItem3,
        this.comboItem14,
        this.comboItem15});
    this.ItemFontsize.Name = "ItemFontsize";
    this.ItemFontsize.Text = "comboBoxItem1";
    this.ItemFontsize.SelectedIndexChanged +=this.ItemFontsize_SelectedIndexChanged;
    // 
    // comboItem16
    // 
    this.comboItem16.FontSize = 7F;
    this.comboItem16.Text = "7";
    // 
    // comboItem1
    // 
    this.comboItem1.Text = "8";
    // 
    // comboItem2
    // 
    this.comboItem2.FontSize = 10F;
    this.comboItem2.Text = "9";
    // 
    // comboItem3
    // 
    this.comboItem3.Text = "10";
    // 
    // comboItem14
    // 
    this.comboItem14.FontSize = 11F;
    this.comboItem14.Text = "11";
    // 
    // comboItem15
    // 
    this.comboItem15.FontSize = 12F;
    this.comboItem15.Text = "12";
    // 
    // itemContainer5
    // 
    this.itemContainer5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
    this.itemContainer5.Name = "itemContainer5";
    this.itemContainer5.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
        this.ItemBold,
        this.ItemItalic,
        this.ItemUnderline,
        this.ItemSuperscript,
        this.ItemColor,
        this.ItemIncrease,
        this.ItemDecrease,
        this.ItemClearStyle});
    this.itemContainer5.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
    // 
    // ItemBold
    // 
    this.ItemBold.AutoCheckOnClick = true;
    this.ItemBold.Image = global::BranoNex.Properties.Resources.FontBold;
    this.ItemBold.Name = "ItemBold";
    this.ItemBold.Text = "<b>B</b>";
    this.ItemBold.Click +=this.ItemBoldClick;
    // 
    // ItemItalic
    // 
    this.ItemItalic.AutoCheckOnClick = true;
    this.ItemItalic.Image = global::BranoNex.Properties.Resources.FontItalic;
    this.ItemItalic.Name = "ItemItalic";
    this.ItemItalic.Text = "<i>I</i>";
    this.ItemItalic.Click +=this.ItemItalicClick;
    // 
    // ItemUnderline
    // 
    this.ItemUnderline.AutoCheckOnClick = true;
    this.ItemUnderline.Image = global::BranoNex.Properties.Resources.FontUnderline;
    this.ItemUnderline.Name = "ItemUnderline";
    this.ItemUnderline.Text = "<u>U</u>";
    this.ItemUnderline.Click +=this.ItemUnderlineClick;
    // 
    // ItemSuperscript
    // 
    this.ItemSuperscript.AutoCheckOnClick = true;
    this.ItemSuperscript.Image = global::BranoNex.Properties.Resources.FontStrikeout;
    this.ItemSuperscript.Name = "ItemSuperscript";
    this.ItemSuperscript.Text = "buttonItem19";
    this.ItemSuperscript.Click +=this.ItemSuperscriptClick;
    // 
    // ItemColor
    // 
    this.ItemColor.Image =(System.Drawing.Image)resources.GetObject("ItemColor.Image");
    this.ItemColor.Name = "ItemColor";
    this.ItemColor.PopupSide = DevComponents.DotNetBar.ePopupSide.Bottom;
    this.ItemColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(0, 12, 16, 4);
    this.ItemColor.Text = "Color";
    this.ItemColor.SelectedColorChanged +=this.ItemColor_SelectedColorChanged;

    // 
    // ItemIncrease
    // 
    this.ItemIncrease.Image = global::BranoNex.Properties.Resources.FontIncrease;
    this.ItemIncrease.Name = "ItemIncrease";
    this.ItemIncrease.Text = "Size+";
    this.ItemIncrease.Click += this.ItemIncrease_Click;
    // 
    // ItemDecrease
    // 
    this.ItemDecrease.Image = global::BranoNex.Properties.Resources.FontDecrease;
    this.ItemDecrease.Name = "ItemDecrease";
    this.ItemDecrease.Text = "Size-";
    this.ItemDecrease.Click += this.ItemDecrease_Click;
    // 
    // ItemClearStyle
    // 
    this.ItemClearStyle.Image = global::BranoNex.Properties.Resources.FontClean;
    this.ItemClearStyle.Name = "ItemClearStyle";
    this.ItemClearStyle.Text = "Clear";
    this.ItemClearStyle.Click += this.ItemClearStyle_Click;
    // 
    // buttonItem20
    // 
    this.buttonItem20.Image = global::BranoNex.Properties.Resources.ProjectEditText;
    this.buttonItem20.Name = "buttonItem20";
    this.buttonItem20.Text = "Edit Text";
    this.buttonItem20.Click +=this.ProjectEditClick;
    // 
    // labelItem3
    // 
    this.labelItem3.BackColor = System.Drawing.Color.FromArgb(221, 231, 238);
    this.labelItem3.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
    this.labelItem3.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
    this.labelItem3.ForeColor = System.Drawing.Color.FromArgb(0, 21, 110);
    this.labelItem3.Name = "labelItem3";
    this.labelItem3.PaddingBottom = 1;
    this.labelItem3.PaddingLeft = 10;
    this.labelItem3.PaddingTop = 1;
    this.labelItem3.SingleLineColor = System.Drawing.Color.FromArgb(197, 197, 197);
    this.labelItem3.Text = "Device";
    // 
    // ProjPopupSourceConfig
    // 
    this.ProjPopupSourceConfig.Image = global::BranoNex.Properties.Resources.DeviceSource;
    this.ProjPopupSourceConfig.Name = "ProjPopupSourceConfig";
    this.ProjPopupSourceConfig.Text = "Source ...";
    this.ProjPopupSourceConfig.Click +=this.ProjectShowDeviceDialog;
    // 
    // ProjPopupDeviceToolbox
    // 
    this.ProjPopupDeviceToolbox.Image = global::BranoNex.Properties.Resources.DeviceToolBox;
    this.ProjPopupDeviceToolbox.Name = "ProjPopupDeviceToolbox";
    this.ProjPopupDeviceToolbox.Text = "Toolbox ...";
    this.ProjPopupDeviceToolbox.Click +=this.ProjectShowDeviceToolbox;
    // 
    // labelItem16
    // 
    this.labelItem16.BackColor = System.Drawing.Color.FromArgb(221, 231, 238);
    this.labelItem16.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
    this.labelItem16.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
    this.labelItem16.ForeColor = System.Drawing.Color.FromArgb(0, 21, 110);
    this.labelItem16.Name = "labelItem16";
    this.labelItem16.PaddingBottom = 1;
    this.labelItem16.PaddingLeft = 10;
    this.labelItem16.PaddingTop = 1;
    this.labelItem16.SingleLineColor = System.Drawing.Color.FromArgb(197, 197, 197);
    this.labelItem16.Text = "View";
    // 
    // ProjPopupOpenWindow
    // 
    this.ProjPopupOpenWindow.Image = global::BranoNex.Properties.Resources.ProjectItemWindow;
    this.ProjPopupOpenWindow.Name = "ProjPopupOpenWindow";
    this.ProjPopupOpenWindow.Text = "Open Window";
    this.ProjPopupOpenWindow.Click +=this.ProjTree_DoubleClick;
    // 
    // labelItem4
    // 
    this.labelItem4.BackColor = System.Drawing.Color.FromArgb(221, 231, 238);
    this.labelItem4.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
    this.labelItem4.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
    this.labelItem4.ForeColor = System.Drawing.Color.FromArgb(0, 21, 110);
    this.labelItem4.Name = "labelItem4";
    this.labelItem4.PaddingBottom = 1;
    this.labelItem4.PaddingLeft = 10;
    this.labelItem4.PaddingTop = 1;
    this.labelItem4.SingleLineColor = System.Drawing.Color.FromArgb(197, 197, 197);
    this.labelItem4.Text = "Organize";
    // 
    // ProjPopupInsertFolder
    // 
    this.ProjPopupInsertFolder.Image = global::BranoNex.Properties.Resources.ProjectAddFolder;
    this.ProjPopupInsertFolder.Name = "ProjPopupInsertFolder";
    this.ProjPopupInsertFolder.Text = "Insert Folder";
    this.ProjPopupInsertFolder.Click +=this.ProjectAddGroup_Click;
    // 
    // ProjPopupMoveUp
    // 
    this.ProjPopupMoveUp.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
    this.ProjPopupMoveUp.Image = global::BranoNex.Properties.Resources.OrganizeMoveUp;
    this.ProjPopupMoveUp.Name = "ProjPopupMoveUp";
    this.ProjPopupMoveUp.Text = "Move Up";
    this.ProjPopupMoveUp.Click +=this.ProjectMoveUp_Click;
    // 
    // ProjPopupMoveDown
    // 
    this.ProjPopupMoveDown.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
    this.ProjPopupMoveDown.Image = global::BranoNex.Properties.Resources.OrganizeMoveDown;
    this.ProjPopupMoveDown.Name = "ProjPopupMoveDown";
    this.ProjPopupMoveDown.Text = "Move Down";
    this.ProjPopupMoveDown.Click +=this.ProjectMoveDown_Click;
    // 
    // ProjPopupMoveRoot
    // 
    this.ProjPopupMoveRoot.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
    this.ProjPopupMoveRoot.Image = global::BranoNex.Properties.Resources.OrganizeMakeRoot;
    this.ProjPopupMoveRoot.Name = "ProjPopupMoveRoot";
    this.ProjPopupMoveRoot.Text = "Move to  Root";
    this.ProjPopupMoveRoot.Click +=this.ProjectMakeRoot_Click;
    // 
    // ProjPopupUpdate
    // 
    this.ProjPopupUpdate.Image = global::BranoNex.Properties.Resources.ProjectUpdate;
    this.ProjPopupUpdate.Name = "ProjPopupUpdate";
    this.ProjPopupUpdate.Text = "Update";
    this.ProjPopupUpdate.Click +=this.ProjectUpdateClick;
    // 
    // ProjPopupDelete
    // 
    this.ProjPopupDelete.Image = global::BranoNex.Properties.Resources.ProjectLöschen;
    this.ProjPopupDelete.Name = "ProjPopupDelete";
    this.ProjPopupDelete.Text = "Delete";
    this.ProjPopupDelete.Click +=this.ProjectDeleteClick;
    // 
    // SeriesMenu
    // 
    this.SeriesMenu.AutoExpandOnClick = true;
    this.SeriesMenu.Name = "SeriesMenu";
    this.SeriesMenu.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
        this.labelItem5,
        this.SeriesPopupActive,
        this.SeriesPopupEditName,
        this.SeriesPopupColorPicker,
        this.SeriesPopupLineWidth,
        this.SeriesPopupGrid,
        this.SeriesPopupDrawAllPoints,
        this.SeriesPopupEditSeries,
        this.labelItem6,
        this.SeriesPopupEndvalue,
        this.SeriesPopupOffset,
        this.SeriesPopupNumber,
        this.SeriesPopupInvert,
        this.SeriesPopupLogarithmic,
        this.SeriesPopupOtherSide,
        this.SeriesPopupEditAxis,
        this.labelItem7,
        this.SeriesPopupDelete});
    this.SeriesMenu.Text = "SeriesMenu";
    this.SeriesMenu.PopupOpen += this.SeriesMenuPopupOpen;
    // 
    // labelItem5
    // 
    this.labelItem5.BackColor = System.Drawing.Color.FromArgb(221, 231, 238);
    this.labelItem5.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
    this.labelItem5.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
    this.labelItem5.ForeColor = System.Drawing.Color.FromArgb(0, 21, 110);
    this.labelItem5.Name = "labelItem5";
    this.labelItem5.PaddingBottom = 1;
    this.labelItem5.PaddingLeft = 10;
    this.labelItem5.PaddingTop = 1;
    this.labelItem5.SingleLineColor = System.Drawing.Color.FromArgb(197, 197, 197);
    this.labelItem5.Text = "Series Settings";
    // 
    // SeriesPopupActive
    // 
    this.SeriesPopupActive.AutoCheckOnClick = true;
    this.SeriesPopupActive.Checked = true;
    this.SeriesPopupActive.Name = "SeriesPopupActive";
    this.SeriesPopupActive.Text = "Active";
    this.SeriesPopupActive.CheckedChanged += this.SeriesPopupActiveCheckedChanged;
    // 
    // SeriesPopupEditName
    // 
    this.SeriesPopupEditName.Image = global::BranoNex.Properties.Resources.ProjectEditText;
    this.SeriesPopupEditName.Name = "SeriesPopupEditName";
    this.SeriesPopupEditName.Text = "Edit Name";
    this.SeriesPopupEditName.Click +=this.ChartEditSeriesNameClick;
    // 
    // SeriesPopupColorPicker
    // 
    this.SeriesPopupColorPicker.Image =(System.Drawing.Image)resources.GetObject("SeriesPopupColorPicker.Image");
    this.SeriesPopupColorPicker.Name = "SeriesPopupColorPicker";
    this.SeriesPopupColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(0, 12, 16, 4);
    this.SeriesPopupColorPicker.Text = "Color";
    this.SeriesPopupColorPicker.SelectedColorChanged += this.SeriesPopupColorPickerSelectedColorChanged;
    // 
    // SeriesPopupLineWidth
    // 
    this.SeriesPopupLineWidth.Image = global::BranoNex.Properties.Resources.SeriesLineWidth;
    this.SeriesPopupLineWidth.Name = "SeriesPopupLineWidth";
    this.SeriesPopupLineWidth.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
        this.SeriesPopupLineSize1,
        this.SeriesPopupLineSize2,
        this.SeriesPopupLineSize3});
    this.SeriesPopupLineWidth.Text = "Line Width";
    // 
    // SeriesPopupLineSize1
    // 
    this.SeriesPopupLineSize1.AutoCheckOnClick = true;
    this.SeriesPopupLineSize1.Image = global::BranoNex.Properties.Resources.SeriesLineWidth1;
    this.SeriesPopupLineSize1.Name = "SeriesPopupLineSize1";
    this.SeriesPopupLineSize1.Tag = "1";
    this.SeriesPopupLineSize1.Text = "Size 1";
    this.SeriesPopupLineSize1.CheckedChanged += this.SeriesPopupLineSizeCheckedChanged;
    // 
    // SeriesPopupLineSize2
    // 
    this.SeriesPopupLineSize2.AutoCheckOnClick = true;
    this.SeriesPopupLineSize2.Image = global::BranoNex.Properties.Resources.SeriesLineWidth2;
    this.SeriesPopupLineSize2.Name = "SeriesPopupLineSize2";
    this.SeriesPopupLineSize2.Tag = "2";
    this.SeriesPopupLineSize2.Text = "Size 2";
    this.SeriesPopupLineSize2.CheckedChanged += this.SeriesPopupLineSizeCheckedChanged;
    // 
    // SeriesPopupLineSize3
    // 
    this.SeriesPopupLineSize3.AutoCheckOnClick = true;
    this.SeriesPopupLineSize3.Checked = true;
    this.SeriesPopupLineSize3.Image = global::BranoNex.Properties.Resources.SeriesLineWidth3;
    this.SeriesPopupLineSize3.Name = "SeriesPopupLineSize3";
    this.SeriesPopupLineSize3.Tag = "3";
    this.SeriesPopupLineSize3.Text = "Size 3";
    this.SeriesPopupLineSize3.CheckedChanged += this.SeriesPopupLineSizeCheckedChanged;
    // 
    // SeriesPopupGrid
    // 
    this.SeriesPopupGrid.Image = global::BranoNex.Properties.Resources.SeriesGrid;
    this.SeriesPopupGrid.Name = "SeriesPopupGrid";
    this.SeriesPopupGrid.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
        this.labelItem13,
        this.SeriesPopupGridHorizontalMajor,
        this.SeriesPopupGridHorizontalMinor,
        this.SeriesPopupGrideditHorizontalMajor,
        this.SeriesPopupGrideditHorizontalMinor,
        this.labelItem14,
        this.SeriesPopupGridVerticalMajor,
        this.SeriesPopupGridVerticalMinor,
        this.SeriesPopupGridEditVerticalMajor,
        this.SeriesPopupGridEditVerticalMinor,
        this.labelItem15,
        this.SeriesPopupGridBothMajor,
        this.SeriesPopupGridBothMinor,
        this.SeriesPopupGridOff});
    this.SeriesPopupGrid.Text = "Grid";
    // 
    // labelItem13
    // 
    this.labelItem13.BackColor = System.Drawing.Color.FromArgb(221, 231, 238);
    this.labelItem13.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
    this.labelItem13.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
    this.labelItem13.ForeColor = System.Drawing.Color.FromArgb(0, 21, 110);
    this.labelItem13.Name = "labelItem13";
    this.labelItem13.PaddingBottom = 1;
    this.labelItem13.PaddingLeft = 10;
    this.labelItem13.PaddingTop = 1;
    this.labelItem13.SingleLineColor = System.Drawing.Color.FromArgb(197, 197, 197);
    this.labelItem13.Text = "Vertical";
    // 
    // SeriesPopupGridHorizontalMajor
    // 
    this.SeriesPopupGridHorizontalMajor.AutoCheckOnClick = true;
    this.SeriesPopupGridHorizontalMajor.Image = global::BranoNex.Properties.Resources.SeriesVertGridMajor;
    this.SeriesPopupGridHorizontalMajor.Name = "SeriesPopupGridHorizontalMajor";
    this.SeriesPopupGridHorizontalMajor.Tag = "3";
    this.SeriesPopupGridHorizontalMajor.Text = "Major";
    this.SeriesPopupGridHorizontalMajor.CheckedChanged += this.SeriesPopupGridCheckedChanged;
    // 
    // SeriesPopupGridHorizontalMinor
    // 
    this.SeriesPopupGridHorizontalMinor.AutoCheckOnClick = true;
    this.SeriesPopupGridHorizontalMinor.Image = global::BranoNex.Properties.Resources.SeriesVertGridMinor;
    this.SeriesPopupGridHorizontalMinor.Name = "SeriesPopupGridHorizontalMinor";
    this.SeriesPopupGridHorizontalMinor.Tag = "4";
    this.SeriesPopupGridHorizontalMinor.Text = "Minor";
    this.SeriesPopupGridHorizontalMinor.CheckedChanged += this.SeriesPopupGridCheckedChanged;
    // 
    // SeriesPopupGrideditHorizontalMajor
    // 
    this.SeriesPopupGrideditHorizontalMajor.BeginGroup = true;
    this.SeriesPopupGrideditHorizontalMajor.Name = "SeriesPopupGrideditHorizontalMajor";
    this.SeriesPopupGrideditHorizontalMajor.Tag = "3";
    this.SeriesPopupGrideditHorizontalMajor.Text = "Edit Major Style";
    this.SeriesPopupGrideditHorizontalMajor.Click +=this.SeriesPopupGridEditClick;
    // 
    // SeriesPopupGrideditHorizontalMinor
    // 
    this.SeriesPopupGrideditHorizontalMinor.Name = "SeriesPopupGrideditHorizontalMinor";
    this.SeriesPopupGrideditHorizontalMinor.Tag = "4";
    this.SeriesPopupGrideditHorizontalMinor.Text = "Edit Minor Style";
    this.SeriesPopupGrideditHorizontalMinor.Click +=this.SeriesPopupGridEditClick;
    // 
    // labelItem14
    // 
    this.labelItem14.BackColor = System.Drawing.Color.FromArgb(221, 231, 238);
    this.labelItem14.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
    this.labelItem14.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
    this.labelItem14.ForeColor = System.Drawing.Color.FromArgb(0, 21, 110);
    this.labelItem14.Name = "labelItem14";
    this.labelItem14.PaddingBottom = 1;
    this.labelItem14.PaddingLeft = 10;
    this.labelItem14.PaddingTop = 1;
    this.labelItem14.SingleLineColor = System.Drawing.Color.FromArgb(197, 197, 197);
    this.labelItem14.Text = "Horizontal";
    // 
    // SeriesPopupGridVerticalMajor
    // 
    this.SeriesPopupGridVerticalMajor.AutoCheckOnClick = true;
    this.SeriesPopupGridVerticalMajor.Image = global::BranoNex.Properties.Resources.SeriesHorzGridMajor;
    this.SeriesPopupGridVerticalMajor.Name = "SeriesPopupGridVerticalMajor";
    this.SeriesPopupGridVerticalMajor.Tag = "1";
    this.SeriesPopupGridVerticalMajor.Text = "Major";
    this.SeriesPopupGridVerticalMajor.CheckedChanged += this.SeriesPopupGridCheckedChanged;
    // 
    // SeriesPopupGridVerticalMinor
    // 
    this.SeriesPopupGridVerticalMinor.AutoCheckOnClick = true;
    this.SeriesPopupGridVerticalMinor.Image = global::BranoNex.Properties.Resources.SeriesHorzGridMinor;
    this.SeriesPopupGridVerticalMinor.Name = "SeriesPopupGridVerticalMinor";
    this.SeriesPopupGridVerticalMinor.Tag = "2";
    this.SeriesPopupGridVerticalMinor.Text = "Minor";
    this.SeriesPopupGridVerticalMinor.CheckedChanged += this.SeriesPopupGridCheckedChanged;
    // 
    // SeriesPopupGridEditVerticalMajor
    // 
    this.SeriesPopupGridEditVerticalMajor.BeginGroup = true;
    this.SeriesPopupGridEditVerticalMajor.Name = "SeriesPopupGridEditVerticalMajor";
    this.SeriesPopupGridEditVerticalMajor.Tag = "1";
    this.SeriesPopupGridEditVerticalMajor.Text = "Edit Major Style";
    this.SeriesPopupGridEditVerticalMajor.Click +=this.SeriesPopupGridEditClick;
    // 
    // SeriesPopupGridEditVerticalMinor
    // 
    this.SeriesPopupGridEditVerticalMinor.Name = "SeriesPopupGridEditVerticalMinor";
    this.SeriesPopupGridEditVerticalMinor.Tag = "2";
    this.SeriesPopupGridEditVerticalMinor.Text = "Edit Minor Style";
    this.SeriesPopupGridEditVerticalMinor.Click +=this.SeriesPopupGridEditClick;
    // 
    // labelItem15
    // 
    this.labelItem15.BackColor = System.Drawing.Color.FromArgb(221, 231, 238);
    this.labelItem15.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
    this.labelItem15.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
    this.labelItem15.ForeColor = System.Drawing.Color.FromArgb(0, 21, 110);
    this.labelItem15.Name = "labelItem15";
    this.labelItem15.PaddingBottom = 1;
    this.labelItem15.PaddingLeft = 10;
    this.labelItem15.PaddingTop = 1;
    this.labelItem15.SingleLineColor = System.Drawing.Color.FromArgb(197, 197, 197);
    this.labelItem15.Text = "Both";
    // 
    // SeriesPopupGridBothMajor
    // 
    this.SeriesPopupGridBothMajor.AutoCheckOnClick = true;
    this.SeriesPopupGridBothMajor.Image = global::BranoNex.Properties.Resources.SeriesGridMajorBoth;
    this.SeriesPopupGridBothMajor.Name = "SeriesPopupGridBothMajor";
    this.SeriesPopupGridBothMajor.Tag = "5";
    this.SeriesPopupGridBothMajor.Text = "Major";
    this.SeriesPopupGridBothMajor.CheckedChanged += this.SeriesPopupGridCheckedChanged;
    // 
    // SeriesPopupGridBothMinor
    // 
    this.SeriesPopupGridBothMinor.AutoCheckOnClick = true;
    this.SeriesPopupGridBothMinor.Image = global::BranoNex.Properties.Resources.SeriesGridMinorBoth;
    this.SeriesPopupGridBothMinor.Name = "SeriesPopupGridBothMinor";
    this.SeriesPopupGridBothMinor.Tag = "6";
    this.SeriesPopupGridBothMinor.Text = "Minor";
    this.SeriesPopupGridBothMinor.CheckedChanged += this.SeriesPopupGridCheckedChanged;
    // 
    // SeriesPopupGridOff
    // 
    this.SeriesPopupGridOff.BeginGroup = true;
    this.SeriesPopupGridOff.Name = "SeriesPopupGridOff";
    this.SeriesPopupGridOff.Tag = "7";
    this.SeriesPopupGridOff.Text = "All Grids off";
    this.SeriesPopupGridOff.Click +=this.SeriesPopupGridCheckedChanged;
    // 
    // SeriesPopupDrawAllPoints
    // 
    this.SeriesPopupDrawAllPoints.AutoCheckOnClick = true;
    this.SeriesPopupDrawAllPoints.Checked = true;
    this.SeriesPopupDrawAllPoints.Name = "SeriesPopupDrawAllPoints";
    this.SeriesPopupDrawAllPoints.Text = "Draw All Points";
    this.SeriesPopupDrawAllPoints.CheckedChanged += this.SeriesPopupDrawAllPointsCheckedChanged;
    // 
    // SeriesPopupEditSeries
    // 
    this.SeriesPopupEditSeries.BeginGroup = true;
    this.SeriesPopupEditSeries.Image = global::BranoNex.Properties.Resources.SeriesEdit;
    this.SeriesPopupEditSeries.Name = "SeriesPopupEditSeries";
    this.SeriesPopupEditSeries.Text = "Edit Serie ...";
    this.SeriesPopupEditSeries.Click +=this.ChartSeriesDialogClick;
    // 
    // labelItem6
    // 
    this.labelItem6.BackColor = System.Drawing.Color.FromArgb(221, 231, 238);
    this.labelItem6.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
    this.labelItem6.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
    this.labelItem6.ForeColor = System.Drawing.Color.FromArgb(0, 21, 110);
    this.labelItem6.Name = "labelItem6";
    this.labelItem6.PaddingBottom = 1;
    this.labelItem6.PaddingLeft = 10;
    this.labelItem6.PaddingTop = 1;
    this.labelItem6.SingleLineColor = System.Drawing.Color.FromArgb(197, 197, 197);
    this.labelItem6.Text = "Axis Settings";
    // 
    // SeriesPopupEndvalue
    // 
    this.SeriesPopupEndvalue.Name = "SeriesPopupEndvalue";
    this.SeriesPopupEndvalue.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
        this.SeriesPopupEndvalueAuto,
        this.labelItem9,
        this.SeriesPopupEndvalueMaxAuto,
        this.SeriesPopupEndvalueMaxRound,
        this.SeriesPopupEndvalueMaxTo0,
        this.MaximumValue,
        this.labelItem10,
        this.SeriesPopupEndvalueMinAuto,
        this.SeriesPopupEndvalueMinRound,
        this.SeriesPopupEndvalueMinTo0,
        this.controlContainerItem1});
    this.SeriesPopupEndvalue.Text = "Endvalues";
    // 
    // SeriesPopupEndvalueAuto
    // 
    this.SeriesPopupEndvalueAuto.AutoCheckOnClick = true;
    this.SeriesPopupEndvalueAuto.Name = "SeriesPopupEndvalueAuto";
    this.SeriesPopupEndvalueAuto.Tag = "1";
    this.SeriesPopupEndvalueAuto.Text = "Automatic Range";
    this.SeriesPopupEndvalueAuto.CheckedChanged += this.SeriesPopupEndvalueClick;
    // 
    // labelItem9
    // 
    this.labelItem9.BackColor = System.Drawing.Color.FromArgb(221, 231, 238);
    this.labelItem9.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
    this.labelItem9.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
    this.labelItem9.ForeColor = System.Drawing.Color.FromArgb(0, 21, 110);
    this.labelItem9.Name = "labelItem9";
    this.labelItem9.PaddingBottom = 1;
    this.labelItem9.PaddingLeft = 10;
    this.labelItem9.PaddingTop = 1;
    this.labelItem9.SingleLineColor = System.Drawing.Color.FromArgb(197, 197, 197);
    this.labelItem9.Text = "Maximum";
    // 
    // SeriesPopupEndvalueMaxAuto
    // 
    this.SeriesPopupEndvalueMaxAuto.AutoCheckOnClick = true;
    this.SeriesPopupEndvalueMaxAuto.Name = "SeriesPopupEndvalueMaxAuto";
    this.SeriesPopupEndvalueMaxAuto.Tag = "2";
    this.SeriesPopupEndvalueMaxAuto.Text = "Automatic";
    this.SeriesPopupEndvalueMaxAuto.CheckedChanged += this.SeriesPopupEndvalueClick;
    // 
    // SeriesPopupEndvalueMaxRound
    // 
    this.SeriesPopupEndvalueMaxRound.AutoCheckOnClick = true;
    this.SeriesPopupEndvalueMaxRound.Name = "SeriesPopupEndvalueMaxRound";
    this.SeriesPopupEndvalueMaxRound.Tag = "3";
    this.SeriesPopupEndvalueMaxRound.Text = "Round";
    this.SeriesPopupEndvalueMaxRound.CheckedChanged += this.SeriesPopupEndvalueClick;
    // 
    // SeriesPopupEndvalueMaxTo0
    // 
    this.SeriesPopupEndvalueMaxTo0.AutoCheckOnClick = true;
    this.SeriesPopupEndvalueMaxTo0.Name = "SeriesPopupEndvalueMaxTo0";
    this.SeriesPopupEndvalueMaxTo0.Tag = "4";
    this.SeriesPopupEndvalueMaxTo0.Text = "Set to 0";
    this.SeriesPopupEndvalueMaxTo0.CheckedChanged += this.SeriesPopupEndvalueClick;
    // 
    // MaximumValue
    // 
    this.MaximumValue.AllowItemResize = true;
    this.MaximumValue.CanCustomize = false;
    this.MaximumValue.Control = this.SeriesPopupEndvalueMaxSpin;
    this.MaximumValue.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
    this.MaximumValue.Name = "MaximumValue";
    this.MaximumValue.Text = "MaximumValue";
    // 
    // SeriesPopupEndvalueMaxSpin
    // 
    // 
    // 
    // 
    this.SeriesPopupEndvalueMaxSpin.BackgroundStyle.Class = "DateTimeInputBackground";
    this.SeriesPopupEndvalueMaxSpin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
    // 
    // 
    // 
    this.SeriesPopupEndvalueMaxSpin.ButtonFreeText.Checked = true;
    this.SeriesPopupEndvalueMaxSpin.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
    this.SeriesPopupEndvalueMaxSpin.FreeTextEntryMode = true;
    this.SeriesPopupEndvalueMaxSpin.Increment = 1D;
    this.SeriesPopupEndvalueMaxSpin.Location = new System.Drawing.Point(567, 361);
    this.SeriesPopupEndvalueMaxSpin.Name = "SeriesPopupEndvalueMaxSpin";
    this.SeriesPopupEndvalueMaxSpin.ShowUpDown = true;
    this.SeriesPopupEndvalueMaxSpin.Size = new System.Drawing.Size(80, 20);
    this.SeriesPopupEndvalueMaxSpin.TabIndex = 16;
    this.SeriesPopupEndvalueMaxSpin.ValueChanged += this.SeriesPopupEndvalueMaxSpinValueChanged;
    // 
    // labelItem10
    // 
    this.labelItem10.BackColor = System.Drawing.Color.FromArgb(221, 231, 238);
    this.labelItem10.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
    this.labelItem10.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
    this.labelItem10.ForeColor = System.Drawing.Color.FromArgb(0, 21, 110);
    this.labelItem10.Name = "labelItem10";
    this.labelItem10.PaddingBottom = 1;
    this.labelItem10.PaddingLeft = 10;
    this.labelItem10.PaddingTop = 1;
    this.labelItem10.SingleLineColor = System.Drawing.Color.FromArgb(197, 197, 197);
    this.labelItem10.Text = "Minimum";
    // 
    // SeriesPopupEndvalueMinAuto
    // 
    this.SeriesPopupEndvalueMinAuto.AutoCheckOnClick = true;
    this.SeriesPopupEndvalueMinAuto.Name = "SeriesPopupEndvalueMinAuto";
    this.SeriesPopupEndvalueMinAuto.Tag = "5";
    this.SeriesPopupEndvalueMinAuto.Text = "Automatic";
    this.SeriesPopupEndvalueMinAuto.CheckedChanged += this.SeriesPopupEndvalueClick;
    // 
    // SeriesPopupEndvalueMinRound
    // 
    this.SeriesPopupEndvalueMinRound.AutoCheckOnClick = true;
    this.SeriesPopupEndvalueMinRound.Name = "SeriesPopupEndvalueMinRound";
    this.SeriesPopupEndvalueMinRound.Tag = "6";
    this.SeriesPopupEndvalueMinRound.Text = "Round";
    this.SeriesPopupEndvalueMinRound.CheckedChanged += this.SeriesPopupEndvalueClick;
    // 
    // SeriesPopupEndvalueMinTo0
    // 
    this.SeriesPopupEndvalueMinTo0.AutoCheckOnClick = true;
    this.SeriesPopupEndvalueMinTo0.Name = "SeriesPopupEndvalueMinTo0";
    this.SeriesPopupEndvalueMinTo0.Tag = "7";
    this.SeriesPopupEndvalueMinTo0.Text = "Set to 0";
    this.SeriesPopupEndvalueMinTo0.CheckedChanged += this.SeriesPopupEndvalueClick;
    // 
    // controlContainerItem1
    // 
    this.controlContainerItem1.AllowItemResize = true;
    this.controlContainerItem1.CanCustomize = false;
    this.controlContainerItem1.Control = this.SeriesPopupEndvalueMinSpin;
    this.controlContainerItem1.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
    this.controlContainerItem1.Name = "controlContainerItem1";
    this.controlContainerItem1.Text = "MinimumValue";
    // 
    // SeriesPopupEndvalueMinSpin
    // 
    // 
    // 
    // 
    this.SeriesPopupEndvalueMinSpin.BackgroundStyle.Class = "DateTimeInputBackground";
    this.SeriesPopupEndvalueMinSpin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
    // 
    // 
    // 
    this.SeriesPopupEndvalueMinSpin.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
    this.SeriesPopupEndvalueMinSpin.Increment = 1D;
    this.SeriesPopupEndvalueMinSpin.Location = new System.Drawing.Point(476, 423);
    this.SeriesPopupEndvalueMinSpin.Name = "SeriesPopupEndvalueMinSpin";
    this.SeriesPopupEndvalueMinSpin.ShowUpDown = true;
    this.SeriesPopupEndvalueMinSpin.Size = new System.Drawing.Size(80, 20);
    this.SeriesPopupEndvalueMinSpin.TabIndex = 14;
    this.SeriesPopupEndvalueMinSpin.ValueChanged += this.SeriesPopupEndvalueMinSpinValueChanged;
    // 
    // SeriesPopupOffset
    // 
    this.SeriesPopupOffset.Name = "SeriesPopupOffset";
    this.SeriesPopupOffset.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
        this.labelItem11,
        this.controlContainerItem2,
        this.labelItem12,
        this.controlContainerItem3,
        this.SeriesPopupOffsetReset});
    this.SeriesPopupOffset.Text = "Offset";
    // 
    // labelItem11
    // 
    this.labelItem11.BackColor = System.Drawing.Color.FromArgb(221, 231, 238);
    this.labelItem11.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
    this.labelItem11.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
    this.labelItem11.ForeColor = System.Drawing.Color.FromArgb(0, 21, 110);
    this.labelItem11.Name = "labelItem11";
    this.labelItem11.PaddingBottom = 1;
    this.labelItem11.PaddingLeft = 10;
    this.labelItem11.PaddingTop = 1;
    this.labelItem11.SingleLineColor = System.Drawing.Color.FromArgb(197, 197, 197);
    this.labelItem11.Text = "Maximum";
    // 
    // controlContainerItem2
    // 
    this.controlContainerItem2.AllowItemResize = true;
    this.controlContainerItem2.Control = this.SeriesPopupOffsetMaxSpin;
    this.controlContainerItem2.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
    this.controlContainerItem2.Name = "controlContainerItem2";
    this.controlContainerItem2.Text = "MaxOffset";
    // 
    // SeriesPopupOffsetMaxSpin
    // 
    // 
    // 
    // 
    this.SeriesPopupOffsetMaxSpin.BackgroundStyle.Class = "DateTimeInputBackground";
    this.SeriesPopupOffsetMaxSpin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
    // 
    // 
    // 
    this.SeriesPopupOffsetMaxSpin.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
}

#endregion
    }
}
