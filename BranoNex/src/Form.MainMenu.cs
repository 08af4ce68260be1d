/*
 * Builds the ribbon's View, Project and Help panels and the File menu, wiring each button's Click
 * to its handler.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using SI = Gurock.SmartInspect;

namespace BranoNex
{
    /// <summary>
    /// Class containing the definition of the Main Menu
    /// </summary>
    public partial class MainForm : RibbonForm 
    {

        #region View tab -- Main Menu
        /// <summary>
        /// Every item it configures must already be constructed. The six help-topic items share
        /// HelpChmTopicClick and differ only by Tag.
        /// </summary>
        private void InitializeComponentPart2()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.ribbonBar5.ContainerControlProcessDialogKey = true;
            this.ribbonBar5.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBar5.DragDropSupport = true;
            this.ribbonBar5.Items.AddRange(new  DevComponents.DotNetBar.BaseItem[]{
                    this.ExportChartToGraphic,
                    this.ExportChartToCsv});
            this.ribbonBar5.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar5.Location = new System.Drawing.Point(3, 0);
            this.ribbonBar5.Name = "ribbonBar5";
            this.ribbonBar5.Size = new System.Drawing.Size(95, 86);
            this.ribbonBar5.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonBar5.TabIndex = 0;
            this.ribbonBar5.Text = "Chart";
            // 
            // 
            // 
            this.ribbonBar5.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar5.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;

            // 
            // ExportChartToGraphic
            // 
            this.ExportChartToGraphic.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ExportChartToGraphic.Image = global::BranoNex.Properties.Resources.ExportChartToGraphic;
            this.ExportChartToGraphic.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ExportChartToGraphic.Name = "ExportChartToGraphic";
            this.ExportChartToGraphic.SubItemsExpandWidth = 14;
            this.ExportChartToGraphic.Text = "Graphic";
            this.ExportChartToGraphic.Click += new EventHandler(this.ExportChartToGraphicClick);
            // 
            // ExportChartToCsv
            // 
            this.ExportChartToCsv.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ExportChartToCsv.Image = global::BranoNex.Properties.Resources.ExportChartToCsv;
            this.ExportChartToCsv.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ExportChartToCsv.Name = "ExportChartToCsv";
            this.ExportChartToCsv.Text = "CSV";
            this.ExportChartToCsv.Click += new EventHandler(this.ExportChartToCsvClick);
            // 
            // ViewPanel
            // 
            this.ViewPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ViewPanel.Controls.Add(this.ribbonBar9);
            this.ViewPanel.Controls.Add(this.ribbonBar8);
            this.ViewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ViewPanel.Location = new System.Drawing.Point(0, 54);
            this.ViewPanel.Name = "ViewPanel";
            this.ViewPanel.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ViewPanel.Size = new System.Drawing.Size(1205, 89);
            // 
            // 
            // 
            this.ViewPanel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ViewPanel.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ViewPanel.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ViewPanel.TabIndex = 40;
            this.ViewPanel.Visible = false;
            // 
            // ribbonBar9
            // 
            this.ribbonBar9.AutoOverflowEnabled = true;
            this.ribbonBar9.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar9.ContainerControlProcessDialogKey = true;
            this.ribbonBar9.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBar9.DragDropSupport = true;
            this.ribbonBar9.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                    ViewWinClose,
                    ViewWinCloseAll,
                    itemContainer11,
                    itemContainer12,
                    ViewWinSwitch});
            this.ribbonBar9.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar9.Location = new System.Drawing.Point(303, 0);
            this.ribbonBar9.Name = "ribbonBar9";
            this.ribbonBar9.Size = new System.Drawing.Size(324, 86);
            this.ribbonBar9.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonBar9.TabIndex = 1;
            this.ribbonBar9.Text = "Windows";
            // 
            // 
            // 
            this.ribbonBar9.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar9.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ViewWinClose
            // 
            this.ViewWinClose.Image = global::BranoNex.Properties.Resources.WindowCloseFocus;
            this.ViewWinClose.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ViewWinClose.Name = "ViewWinClose";
            this.ViewWinClose.SubItemsExpandWidth = 14;
            this.ViewWinClose.Text = "Close";
            this.ViewWinClose.Click += new System.EventHandler(this.ViewWinCloseClick);
            // 
            // ViewWinCloseAll
            // 
            this.ViewWinCloseAll.Image = global::BranoNex.Properties.Resources.WindowCloseAll;
            this.ViewWinCloseAll.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ViewWinCloseAll.Name = "ViewWinCloseAll";
            this.ViewWinCloseAll.SubItemsExpandWidth = 14;
            this.ViewWinCloseAll.Text = "Close All";
            this.ViewWinCloseAll.Click += new System.EventHandler(this.ViewWinCloseAllClick);
            // 
            // itemContainer11
            // 
            this.itemContainer11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer11.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer11.Name = "itemContainer11";
            this.itemContainer11.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                    this.ViewWinCascade,
                    this.ViewWinTileHor,
                    this.ViewWinTileVer});
            // 
            // 
            // 
            this.itemContainer11.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ViewWinCascade
            // 
            this.ViewWinCascade.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ViewWinCascade.Image = global::BranoNex.Properties.Resources.WindowCascade;
            this.ViewWinCascade.Name = "ViewWinCascade";
            this.ViewWinCascade.Text = "Cascade";
            this.ViewWinCascade.Click += new System.EventHandler(this.ViewWinCascadeClick);
            // 
            // ViewWinTileHor
            // 
            this.ViewWinTileHor.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ViewWinTileHor.Image = global::BranoNex.Properties.Resources.WindowHorizontal;
            this.ViewWinTileHor.Name = "ViewWinTileHor";
            this.ViewWinTileHor.Text = "Tile Horizontal";
            this.ViewWinTileHor.Click += new System.EventHandler(this.ViewWinTileHorClick);
            // 
            // ViewWinTileVer
            // 
            this.ViewWinTileVer.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ViewWinTileVer.Image = global::BranoNex.Properties.Resources.WindowVertical;
            this.ViewWinTileVer.Name = "ViewWinTileVer";
            this.ViewWinTileVer.Text = "Tile Vertical";
            this.ViewWinTileVer.Click += new System.EventHandler(this.ViewWinTileVerClick);
            // 
            // itemContainer12
            // 
            this.itemContainer12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer12.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer12.Name = "itemContainer12";
            this.itemContainer12.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                    this.ViewWinMinAll,
                    this.ViewWinNormal,
                    this.ViewWinMaximize});
            // 
            // 
            // 
            this.itemContainer12.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ViewWinMinAll
            // 
            this.ViewWinMinAll.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ViewWinMinAll.Image = global::BranoNex.Properties.Resources.WindowMinimize;
            this.ViewWinMinAll.Name = "ViewWinMinAll";
            this.ViewWinMinAll.Text = "Minimize All";
            this.ViewWinMinAll.Click += new System.EventHandler(this.ViewWinMinAllClick);
            // 
            // ViewWinNormal
            // 
            this.ViewWinNormal.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ViewWinNormal.Image = global::BranoNex.Properties.Resources.WindowNormal;
            this.ViewWinNormal.Name = "ViewWinNormal";
            this.ViewWinNormal.Text = "Normal";
            this.ViewWinNormal.Click += new System.EventHandler(this.ViewWinNormalClick);
            // 
            // ViewWinMaximize
            // 
            this.ViewWinMaximize.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ViewWinMaximize.Image = global::BranoNex.Properties.Resources.WindowMaximize;
            this.ViewWinMaximize.Name = "ViewWinMaximize";
            this.ViewWinMaximize.Text = "Maximize";
            this.ViewWinMaximize.Click += new System.EventHandler(this.ViewWinMaximizeClick);
            // 
            // ViewWinSwitch
            // 
            this.ViewWinSwitch.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ViewWinSwitch.Image = global::BranoNex.Properties.Resources.WindowSwitch;
            this.ViewWinSwitch.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ViewWinSwitch.Name = "ViewWinSwitch";
            this.ViewWinSwitch.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                    this.WindowContainer});
            this.ViewWinSwitch.SubItemsExpandWidth = 14;
            this.ViewWinSwitch.Text = "Windows";
            this.ViewWinSwitch.ExpandChange += new System.EventHandler(this.ViewWinSwitchExpandChange);
            // 
            // WindowContainer
            // 
            this.WindowContainer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.WindowContainer.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.WindowContainer.Name = "WindowContainer";
            // 
            // 
            // 
            this.WindowContainer.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribbonBar8
            // 
            this.ribbonBar8.AutoOverflowEnabled = true;
            this.ribbonBar8.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar8.ContainerControlProcessDialogKey = true;
            this.ribbonBar8.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBar8.DragDropSupport = true;
            this.ribbonBar8.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                    itemContainer14,
                    itemContainer15,
                    ViewToolHideAll,
                    buttonItem24});
            this.ribbonBar8.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar8.Location = new System.Drawing.Point(3, 0);
            this.ribbonBar8.Name = "ribbonBar8";
            this.ribbonBar8.Size = new System.Drawing.Size(300, 86);
            this.ribbonBar8.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonBar8.TabIndex = 0;
            this.ribbonBar8.Text = "Tool Windows";
            // 
            // 
            // 
            this.ribbonBar8.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar8.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;

            // 
            // itemContainer14
            // 
            this.itemContainer14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer14.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer14.Name = "itemContainer14";
            this.itemContainer14.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                    this.ViewToolProject,
                    this.ViewToolChartControl,
                    this.ViewToolMeasure});
            // 
            // 
            // 
            this.itemContainer14.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ViewToolProject
            // 
            this.ViewToolProject.AutoCheckOnClick = true;
            this.ViewToolProject.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ViewToolProject.Image = global::BranoNex.Properties.Resources.ToolWinProject;
            this.ViewToolProject.Name = "ViewToolProject";
            this.ViewToolProject.SubItemsExpandWidth = 14;
            this.ViewToolProject.Text = "Project Explorer";
            this.ViewToolProject.Click += new System.EventHandler(this.ViewToolClick);
            // 
            // ViewToolChartControl
            // 
            this.ViewToolChartControl.AutoCheckOnClick = true;
            this.ViewToolChartControl.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ViewToolChartControl.Image = global::BranoNex.Properties.Resources.ToolWinChartControl;
            this.ViewToolChartControl.Name = "ViewToolChartControl";
            this.ViewToolChartControl.SubItemsExpandWidth = 14;
            this.ViewToolChartControl.Text = "Chart Control";
            this.ViewToolChartControl.Click += new System.EventHandler(this.ViewToolClick);
            // 
            // ViewToolMeasure
            // 
            this.ViewToolMeasure.AutoCheckOnClick = true;
            this.ViewToolMeasure.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ViewToolMeasure.Image = global::BranoNex.Properties.Resources.MeasureWindow;
            this.ViewToolMeasure.Name = "ViewToolMeasure";
            this.ViewToolMeasure.SubItemsExpandWidth = 14;
            this.ViewToolMeasure.Text = "Measure";
            this.ViewToolMeasure.Click += new System.EventHandler(this.ViewToolClick);
            // 
            // itemContainer15
            // 
            this.itemContainer15.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer15.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer15.Name = "itemContainer15";
            this.itemContainer15.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                    this.ViewToolLogging,
                    this.ViewToolProperties,
                    this.ViewToolDirectHelp});
            // 
            // 
            // 
            this.itemContainer15.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ViewToolLogging
            // 
            this.ViewToolLogging.AutoCheckOnClick = true;
            this.ViewToolLogging.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ViewToolLogging.Image = global::BranoNex.Properties.Resources.ToolWinLogging;
            this.ViewToolLogging.Name = "ViewToolLogging";
            this.ViewToolLogging.SubItemsExpandWidth = 14;
            this.ViewToolLogging.Text = "Logging";
            this.ViewToolLogging.Click += new System.EventHandler(this.ViewToolClick);
            // 
            // ViewToolProperties
            // 
            this.ViewToolProperties.AutoCheckOnClick = true;
            this.ViewToolProperties.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ViewToolProperties.Image = global::BranoNex.Properties.Resources.ToolWinProperties;
            this.ViewToolProperties.Name = "ViewToolProperties";
            this.ViewToolProperties.SubItemsExpandWidth = 14;
            this.ViewToolProperties.Text = "Properties";
            this.ViewToolProperties.Click += new System.EventHandler(this.ViewToolClick);
            // 
            // ViewToolDirectHelp
            // 
            this.ViewToolDirectHelp.AutoCheckOnClick = true;
            this.ViewToolDirectHelp.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ViewToolDirectHelp.Image = global::BranoNex.Properties.Resources.ToolWinDirectHelp;
            this.ViewToolDirectHelp.Name = "ViewToolDirectHelp";
            this.ViewToolDirectHelp.Text = "Direct Help";
            this.ViewToolDirectHelp.Click += new System.EventHandler(this.ViewToolClick);
            // 
            // ViewToolHideAll
            // 
            this.ViewToolHideAll.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ViewToolHideAll.Image = global::BranoNex.Properties.Resources.ToolWinHideAll;
            this.ViewToolHideAll.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ViewToolHideAll.Name = "ViewToolHideAll";
            this.ViewToolHideAll.SubItemsExpandWidth = 14;
            this.ViewToolHideAll.Text = "Auto Hide All";
            this.ViewToolHideAll.Click += new System.EventHandler(this.ViewToolHideAllClick);
            // 
            // buttonItem24
            // 
            this.buttonItem24.Name = "buttonItem24";
            this.buttonItem24.Text = "Show All";
            this.buttonItem24.Visible = false;
            this.buttonItem24.Click += new System.EventHandler(this.ViewToolShowAllClick);
            #endregion




            #region Project tab -- Main Menu
            // 
            // ProjectPanel
            // 
            this.ProjectPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ProjectPanel.Controls.Add(this.ribbonBar6);
            this.ProjectPanel.Controls.Add(this.ribbonBar1);
            this.ProjectPanel.Controls.Add(this.ribbonBar3);
            this.ProjectPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ProjectPanel.Location = new System.Drawing.Point(0, 54);
            this.ProjectPanel.Name = "ProjectPanel";
            this.ProjectPanel.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ProjectPanel.Size = new System.Drawing.Size(1205, 89);
            // 
            // 
            // 
            this.ProjectPanel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ProjectPanel.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ProjectPanel.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ProjectPanel.TabIndex = 10;
            // 
            // ribbonBar6
            // 
            this.ribbonBar6.AutoOverflowEnabled = true;
            this.ribbonBar6.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar6.ContainerControlProcessDialogKey = true;
            this.ribbonBar6.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBar6.DragDropSupport = true;
            this.ribbonBar6.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                    this.ProjectAddGroup,
                    this.EditDelete});
            this.ribbonBar6.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar6.Location = new System.Drawing.Point(546, 0);
            this.ribbonBar6.Name = "ribbonBar6";
            this.ribbonBar6.Size = new System.Drawing.Size(88, 86);
            this.ribbonBar6.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonBar6.TabIndex = 3;
            this.ribbonBar6.Text = "Organize";
            // 
            // 
            // 
            this.ribbonBar6.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar6.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ProjectAddGroup
            // 
            this.ProjectAddGroup.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ProjectAddGroup.Image = global::BranoNex.Properties.Resources.Add_Folder;
            this.ProjectAddGroup.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ProjectAddGroup.Name = "ProjectAddGroup";
            this.ProjectAddGroup.SubItemsExpandWidth = 14;
            this.LvTooltips.SetSuperTooltip(this.ProjectAddGroup, new DevComponents.DotNetBar.SuperTooltipInfo("Add a Folder", "Help <a href=\"E_Gui_Proj_Folder\">Folder</a>", "A Folder structure can organize the Project. A Folder can have multiple sub folders. Datasets can be moved into Folders by Drag and Drop. Devices, Channels and Live Views can not be moved.", global::BranoNex.Properties.Resources.Add_Folder, null, DevComponents.DotNetBar.eTooltipColor.Office2003));
            this.ProjectAddGroup.Text = "Folder";
            this.ProjectAddGroup.Click += new System.EventHandler(this.ProjectAddGroup_Click);
            // 
            // EditDelete
            // 
            this.EditDelete.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.EditDelete.Image = ((System.Drawing.Image)(resources.GetObject("EditDelete.Image")));
            this.EditDelete.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.EditDelete.Name = "EditDelete";
            this.EditDelete.SubItemsExpandWidth = 14;
            this.LvTooltips.SetSuperTooltip(this.EditDelete, new DevComponents.DotNetBar.SuperTooltipInfo("Delete an item", "Help <a href=\"E_Gui_Proj_Delete\">Delete</a>", "With the 'Delete' Function selected elements of a project can be deleted.", global::BranoNex.Properties.Resources.ProjectDelete, null, DevComponents.DotNetBar.eTooltipColor.Office2003));
            this.EditDelete.Text = "Delete";
            this.EditDelete.Click += new System.EventHandler(this.ProjectDeleteClick);
            // 
            // ribbonBar1
            // 
            this.ribbonBar1.AutoOverflowEnabled = true;
            this.ribbonBar1.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar1.ContainerControlProcessDialogKey = true;
            this.ribbonBar1.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBar1.DragDropSupport = true;
            this.ribbonBar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                    this.buttonItem22,
                    this.ProjectAddStaticCombineChart,
                    this.ProjectAddStaticQueryChart,
                    this.ProjectAddStaticGpsChart,
                    this.ProjectAddStaticTable,
                    this.ProjectAddLiveChart,
                    this.ProjectAddStaticChart,
                    this.ProjectAddLiveGauge,
                    this.ProjectAddLiveText});
            this.ribbonBar1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar1.Location = new System.Drawing.Point(139, 0);
            this.ribbonBar1.Name = "ribbonBar1";
            this.ribbonBar1.Size = new System.Drawing.Size(407, 86);
            this.ribbonBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonBar1.TabIndex = 0;
            this.ribbonBar1.Text = "Views";
            // 
            // 
            // 
            this.ribbonBar1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar1.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItem22
            // 
            this.buttonItem22.Image = global::BranoNex.Properties.Resources.ViewChart;
            this.buttonItem22.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem22.Name = "buttonItem22";
            this.LvTooltips.SetSuperTooltip(this.buttonItem22, new DevComponents.DotNetBar.SuperTooltipInfo("Add a Chart View", "Help <a href=\"E_Gui_Proj_Chart\">Chart</a>", "The function 'Chart' is the data visualization as graphical display using curves. It is divided in static Charts and Live Charts. ", global::BranoNex.Properties.Resources.ViewChart, null, DevComponents.DotNetBar.eTooltipColor.Office2003));
            this.buttonItem22.Text = "Chart";
            this.buttonItem22.Click += new System.EventHandler(this.ProjectAddChartClick);
            // 
            // ProjectAddStaticCombineChart
            // 
            this.ProjectAddStaticCombineChart.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ProjectAddStaticCombineChart.Enabled = false;
            this.ProjectAddStaticCombineChart.Image = global::BranoNex.Properties.Resources.ViewCombineChart;
            this.ProjectAddStaticCombineChart.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ProjectAddStaticCombineChart.Name = "ProjectAddStaticCombineChart";
            this.ProjectAddStaticCombineChart.SubItemsExpandWidth = 14;
            this.ProjectAddStaticCombineChart.Text = "Combined";
            this.ProjectAddStaticCombineChart.Visible = false;
            // 
            // ProjectAddStaticQueryChart
            // 
            this.ProjectAddStaticQueryChart.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ProjectAddStaticQueryChart.Enabled = false;
            this.ProjectAddStaticQueryChart.Image = global::BranoNex.Properties.Resources.ViewQueryChart;
            this.ProjectAddStaticQueryChart.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ProjectAddStaticQueryChart.Name = "ProjectAddStaticQueryChart";
            this.ProjectAddStaticQueryChart.SubItemsExpandWidth = 14;
            this.ProjectAddStaticQueryChart.Text = "Query";
            this.ProjectAddStaticQueryChart.Visible = false;
            // 
            // ProjectAddStaticGpsChart
            // 
            this.ProjectAddStaticGpsChart.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ProjectAddStaticGpsChart.Image = global::BranoNex.Properties.Resources.ViewGpsSimple;
            this.ProjectAddStaticGpsChart.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ProjectAddStaticGpsChart.Name = "ProjectAddStaticGpsChart";
            this.ProjectAddStaticGpsChart.SubItemsExpandWidth = 14;
            this.LvTooltips.SetSuperTooltip(this.ProjectAddStaticGpsChart, new DevComponents.DotNetBar.SuperTooltipInfo("Add a GPS View", "Help <a href=\"E_Gui_Proj_Gps\">GPS 3D</a>", "The function 'GPS 3D' will display data with embedded GPS information in a 3D diagram. This option shows the GPS Track from various sides in a simple and easy way. ", global::BranoNex.Properties.Resources.ViewGpsSimple, null, DevComponents.DotNetBar.eTooltipColor.Office2003));
            this.ProjectAddStaticGpsChart.Text = "GPS 3D";
            this.ProjectAddStaticGpsChart.Click += new System.EventHandler(this.ProjectAddStaticGpsChart_Click);
            // 
            // ProjectAddStaticTable
            // 
            this.ProjectAddStaticTable.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ProjectAddStaticTable.Image = ((System.Drawing.Image)(resources.GetObject("ProjectAddStaticTable.Image")));
            this.ProjectAddStaticTable.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ProjectAddStaticTable.Name = "ProjectAddStaticTable";
            this.ProjectAddStaticTable.SubItemsExpandWidth = 14;
            this.LvTooltips.SetSuperTooltip(this.ProjectAddStaticTable, new DevComponents.DotNetBar.SuperTooltipInfo("Add a Table View", "Help <a href=\"E_Gui_Proj_Table\">Table</a>", "The View 'Table' displays Datasets values in form of a spreadsheet. The data will be read out from the database. ", global::BranoNex.Properties.Resources.ViewTable, null, DevComponents.DotNetBar.eTooltipColor.Office2003));
            this.ProjectAddStaticTable.Text = "Table";
            this.ProjectAddStaticTable.Click += new System.EventHandler(this.ProjectAddStaticTable_Click);

            // 
            // ProjectAddLiveChart
            // 
            this.ProjectAddLiveChart.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ProjectAddLiveChart.Enabled = false;
            this.ProjectAddLiveChart.Image = ((System.Drawing.Image)(resources.GetObject("ProjectAddLiveChart.Image")));
            this.ProjectAddLiveChart.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ProjectAddLiveChart.Name = "ProjectAddLiveChart";
            this.ProjectAddLiveChart.SubItemsExpandWidth = 14;
            this.ProjectAddLiveChart.Text = "Moving Chart";
            this.ProjectAddLiveChart.Visible = false;
            // 
            // ProjectAddStaticChart
            // 
            this.ProjectAddStaticChart.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ProjectAddStaticChart.Enabled = false;
            this.ProjectAddStaticChart.Image = ((System.Drawing.Image)(resources.GetObject("ProjectAddStaticChart.Image")));
            this.ProjectAddStaticChart.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ProjectAddStaticChart.Name = "ProjectAddStaticChart";
            this.ProjectAddStaticChart.SubItemsExpandWidth = 14;
            this.ProjectAddStaticChart.Text = "Chart";
            this.ProjectAddStaticChart.Visible = false;
            // 
            // ProjectAddLiveGauge
            // 
            this.ProjectAddLiveGauge.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ProjectAddLiveGauge.Image = ((System.Drawing.Image)(resources.GetObject("ProjectAddLiveGauge.Image")));
            this.ProjectAddLiveGauge.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ProjectAddLiveGauge.Name = "ProjectAddLiveGauge";
            this.ProjectAddLiveGauge.SubItemsExpandWidth = 14;
            this.LvTooltips.SetSuperTooltip(this.ProjectAddLiveGauge, new DevComponents.DotNetBar.SuperTooltipInfo("Add a Circular Gauge View", "Help <a href=\"E_Gui_Proj_Circular_Gauge\">Circular Gauge</a>", "The Live View 'Circular Gauge' shows values of a Channel as circular Gauge. The data values will be read out from the database periodically. ", global::BranoNex.Properties.Resources.ViewLiveGauge, null, DevComponents.DotNetBar.eTooltipColor.Office2003));
            this.ProjectAddLiveGauge.Text = "Circular Gauge";
            this.ProjectAddLiveGauge.Click += new System.EventHandler(this.ProjectAddLiveGauge_Click);

            // 
            // ProjectAddLiveText
            // 
            this.ProjectAddLiveText.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ProjectAddLiveText.Image = ((System.Drawing.Image)(resources.GetObject("ProjectAddLiveText.Image")));
            this.ProjectAddLiveText.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ProjectAddLiveText.Name = "ProjectAddLiveText";
            this.ProjectAddLiveText.SubItemsExpandWidth = 14;
            this.LvTooltips.SetSuperTooltip(this.ProjectAddLiveText, new DevComponents.DotNetBar.SuperTooltipInfo("Add a Text View", "Help <a href=\"E_Gui_Proj_Text\">Last Values</a>", "The Live View 'Last Values' shows the most recent values of a Channel in a textwindow. The data values will be read out from the database periodically. ", global::BranoNex.Properties.Resources.ViewLiveTxt, null, DevComponents.DotNetBar.eTooltipColor.Office2003));
            this.ProjectAddLiveText.Text = "Last Values";
            this.ProjectAddLiveText.Click += new System.EventHandler(this.ProjectAddLiveText_Click);
            // 
            // ribbonBar3
            // 
            this.ribbonBar3.AutoOverflowEnabled = true;
            this.ribbonBar3.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar3.ContainerControlProcessDialogKey = true;
            this.ribbonBar3.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBar3.DragDropSupport = true;
            this.ribbonBar3.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                    this.ProjectAddDevice,
                    this.ProjectAddDeviceMonitor,
                    this.ProjectAddDeviceAlarming});
            this.ribbonBar3.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar3.Location = new System.Drawing.Point(3, 0);
            this.ribbonBar3.Name = "ribbonBar3";
            this.ribbonBar3.Size = new System.Drawing.Size(136, 86);
            this.ribbonBar3.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonBar3.TabIndex = 0;
            this.ribbonBar3.Text = "Input";
            // 
            // 
            // 
            this.ribbonBar3.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar3.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ProjectAddDevice
            // 
            this.ProjectAddDevice.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ProjectAddDevice.Image = global::BranoNex.Properties.Resources.Input;
            this.ProjectAddDevice.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ProjectAddDevice.Name = "ProjectAddDevice";
            this.ProjectAddDevice.SubItemsExpandWidth = 14;
            this.LvTooltips.SetSuperTooltip(this.ProjectAddDevice, new DevComponents.DotNetBar.SuperTooltipInfo("Add a Device", "Help <a href=\"E_Gui_Proj_Device\">Device</a>", "To read, log or import data a Device must have been added to the active project first. With the dialog 'Device and Source' the device can be selected and the source for this device can be configured. ", global::BranoNex.Properties.Resources.Input, null, DevComponents.DotNetBar.eTooltipColor.Office2003));
            this.ProjectAddDevice.Text = "Device";
            this.ProjectAddDevice.Click += new System.EventHandler(this.ProjectAddDevice_Click);
            // 
            // ProjectAddDeviceMonitor
            // 
            this.ProjectAddDeviceMonitor.Image = global::BranoNex.Properties.Resources.InputMonitor;
            this.ProjectAddDeviceMonitor.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ProjectAddDeviceMonitor.Name = "ProjectAddDeviceMonitor";
            this.ProjectAddDeviceMonitor.SubItemsExpandWidth = 14;
            this.LvTooltips.SetSuperTooltip(this.ProjectAddDeviceMonitor, new DevComponents.DotNetBar.SuperTooltipInfo("Add a Device Monitor", "Help <a href=\"E_Gui_Proj_Device_Monitor\">Device Monitor</a>", "The 'Device Monitor' function monitors incoming and outgoing data of a selected device. It can also be used to send your own data to the device. ", global::BranoNex.Properties.Resources.InputMonitor, null, DevComponents.DotNetBar.eTooltipColor.Office2003));
            this.ProjectAddDeviceMonitor.Text = "Device Monitor";
            this.ProjectAddDeviceMonitor.Click += new System.EventHandler(this.ProjectAddDeviceMonitorClick);
            // 
            // ProjectAddDeviceAlarming
            // 
            this.ProjectAddDeviceAlarming.Enabled = false;
            this.ProjectAddDeviceAlarming.Image = global::BranoNex.Properties.Resources.InputAlarm;
            this.ProjectAddDeviceAlarming.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ProjectAddDeviceAlarming.Name = "ProjectAddDeviceAlarming";
            this.ProjectAddDeviceAlarming.Text = "Alarm";
            this.ProjectAddDeviceAlarming.Visible = false;
            #endregion



            #region Help tab -- Main Menu
            // 
            // HelpPanel
            // 
            this.HelpPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.HelpPanel.Controls.Add(this.ribbonBar15);
            this.HelpPanel.Controls.Add(this.ribbonBar2);
            this.HelpPanel.Controls.Add(this.ribbonBar10);
            this.HelpPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HelpPanel.Location = new System.Drawing.Point(0, 0);
            this.HelpPanel.Name = "HelpPanel";
            this.HelpPanel.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.HelpPanel.Size = new System.Drawing.Size(1205, 143);
            // 
            // 
            // 
            this.HelpPanel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.HelpPanel.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.HelpPanel.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.HelpPanel.TabIndex = 60;
            this.HelpPanel.Visible = false;
            // 
            // ribbonBar15
            // 
            this.ribbonBar15.AutoOverflowEnabled = true;
            this.ribbonBar15.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar15.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar15.ContainerControlProcessDialogKey = true;
            this.ribbonBar15.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBar15.DragDropSupport = true;
            this.ribbonBar15.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                    this.HelpChm,
                    this.HelpAbout});
            this.ribbonBar15.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar15.Location = new System.Drawing.Point(274, 0);
            this.ribbonBar15.Name = "ribbonBar15";
            this.ribbonBar15.Size = new System.Drawing.Size(130, 140);
            this.ribbonBar15.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonBar15.TabIndex = 2;
            this.ribbonBar15.Text = "Help";
            
            // 
            // 
            // 
            this.ribbonBar15.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar15.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // HelpChm
            // 
            this.HelpChm.Image = global::BranoNex.Properties.Resources.HelpManual;
            this.HelpChm.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.HelpChm.Name = "HelpChm";
            this.HelpChm.SubItemsExpandWidth = 14;
            this.HelpChm.Text = "Online Help";
            this.HelpChm.Click += new System.EventHandler(this.HelpChmClick);
            // 
            // HelpAbout
            // 
            this.HelpAbout.BeginGroup = true;
            this.HelpAbout.Image = global::BranoNex.Properties.Resources.HelpInfo;
            this.HelpAbout.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.HelpAbout.Name = "HelpAbout";
            this.HelpAbout.SubItemsExpandWidth = 14;
            this.HelpAbout.Text = "About LorveNix Studio";
            this.HelpAbout.Click += new System.EventHandler(this.HelpAbout_Click);
            // 
            // ribbonBar2
            // 
            this.ribbonBar2.AutoOverflowEnabled = true;
            this.ribbonBar2.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar2.ContainerControlProcessDialogKey = true;
            this.ribbonBar2.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBar2.DragDropSupport = true;
            this.ribbonBar2.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                    this.HelpQuickStart,
                    this.HelpProjectWork,
                    this.HelpDevelopment});
            this.ribbonBar2.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar2.Location = new System.Drawing.Point(97, 0);
            this.ribbonBar2.Name = "ribbonBar2";
            this.ribbonBar2.Size = new System.Drawing.Size(177, 140);
            this.ribbonBar2.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonBar2.TabIndex = 1;
            this.ribbonBar2.Text = "Tutorials";
            // 
            // 
            // 
            this.ribbonBar2.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar2.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // HelpQuickStart
            // 
            this.HelpQuickStart.Image = global::BranoNex.Properties.Resources.HelpQuickStart;
            this.HelpQuickStart.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.HelpQuickStart.Name = "HelpQuickStart";
            this.HelpQuickStart.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                    this.HelpQuickStartEn,
                    this.HelpQuickStartDe});
            this.HelpQuickStart.SubItemsExpandWidth = 14;
            this.HelpQuickStart.Text = "Quickstart";
            // 
            // HelpQuickStartEn
            // 
            this.HelpQuickStartEn.Name = "HelpQuickStartEn";
            this.HelpQuickStartEn.Tag = "1";
            this.HelpQuickStartEn.Text = "English";
            this.HelpQuickStartEn.Click += new System.EventHandler(this.HelpChmTopicClick);
            // 
            // HelpQuickStartDe
            // 
            this.HelpQuickStartDe.Name = "HelpQuickStartDe";
            this.HelpQuickStartDe.Tag = "2";
            this.HelpQuickStartDe.Text = "Deutsch";
            this.HelpQuickStartDe.Click += new System.EventHandler(this.HelpChmTopicClick);
            // 
            // HelpProjectWork
            // 
            this.HelpProjectWork.BeginGroup = true;
            this.HelpProjectWork.Image = global::BranoNex.Properties.Resources.HelpTopics;
            this.HelpProjectWork.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.HelpProjectWork.Name = "HelpProjectWork";
            this.HelpProjectWork.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                    this.HelpProjectDevice,
                    this.HelpProjectViews});
            this.HelpProjectWork.SubItemsExpandWidth = 14;
            this.HelpProjectWork.Text = "Sample";
            // 
            // HelpProjectDevice
            // 
            this.HelpProjectDevice.Name = "HelpProjectDevice";
            this.HelpProjectDevice.Tag = "3";
            this.HelpProjectDevice.Text = "English";
            this.HelpProjectDevice.Click += new System.EventHandler(this.HelpChmTopicClick);
            // 
            // HelpProjectViews
            // 
            this.HelpProjectViews.Name = "HelpProjectViews";
            this.HelpProjectViews.Tag = "4";
            this.HelpProjectViews.Text = "Deutsch";
            this.HelpProjectViews.Click += new System.EventHandler(this.HelpChmTopicClick);
            // 
            // HelpDevelopment
            // 
            this.HelpDevelopment.Image = global::BranoNex.Properties.Resources.HelpDevelopement;
            this.HelpDevelopment.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.HelpDevelopment.Name = "HelpDevelopment";
            this.HelpDevelopment.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                    this.HelpDevelopmentOfz,
                    this.buttonItem3});
            this.HelpDevelopment.SubItemsExpandWidth = 14;
            this.HelpDevelopment.Text = "Developing";
            // 
            // HelpDevelopmentOfz
            // 
            this.HelpDevelopmentOfz.Name = "HelpDevelopmentOfz";
            this.HelpDevelopmentOfz.Tag = "5";
            this.HelpDevelopmentOfz.Text = "OpenFormat Zero";
            this.HelpDevelopmentOfz.Click += new System.EventHandler(this.HelpChmTopicClick);
            // 
            // buttonItem3
            // 
            this.buttonItem3.Name = "buttonItem3";
            this.buttonItem3.Tag = "6";
            this.buttonItem3.Text = "OpenFormat INI";
            this.buttonItem3.Click += new System.EventHandler(this.HelpChmTopicClick);
            // 
            // ribbonBar10
            // 
            this.ribbonBar10.AutoOverflowEnabled = true;
            this.ribbonBar10.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar10.ContainerControlProcessDialogKey = true;
            this.ribbonBar10.Dock = System.Windows.Forms.DockStyle.Left;
            this.ribbonBar10.DragDropSupport = true;
            this.ribbonBar10.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                    this.HelpForum,
                    this.HelpContact});
            this.ribbonBar10.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar10.Location = new System.Drawing.Point(3, 0);
            this.ribbonBar10.Name = "ribbonBar10";
            this.ribbonBar10.Size = new System.Drawing.Size(94, 140);
            this.ribbonBar10.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonBar10.TabIndex = 0;
            this.ribbonBar10.Text = "Webhelp";
            
            // 
            // 
            // 
            this.ribbonBar10.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar10.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // HelpForum
            // 
            this.HelpForum.Image = global::BranoNex.Properties.Resources.HelpForum;
            this.HelpForum.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.HelpForum.Name = "HelpForum";
            this.HelpForum.SubItemsExpandWidth = 14;
            this.HelpForum.Text = "Forum";
            this.HelpForum.Click += new System.EventHandler(this.HelpForum_Click);
            // 
            // HelpContact
            // 
            this.HelpContact.Image = global::BranoNex.Properties.Resources.HelpMail;
            this.HelpContact.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.HelpContact.Name = "HelpContact";
            this.HelpContact.SubItemsExpandWidth = 14;
            this.HelpContact.Text = "Contact";
            this.HelpContact.Click += new System.EventHandler(this.HelpContact_Click);
            #endregion




             // 
            // FileMenu
            // 
            this.FileMenu.AutoExpandOnClick = true;
            this.FileMenu.BackstageTabEnabled = false;
            this.FileMenu.CanCustomize = false;
            this.FileMenu.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Underline;
            this.FileMenu.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.FileMenu.ImagePaddingHorizontal = 0;
            this.FileMenu.ImagePaddingVertical = 0;
            this.FileMenu.Name = "FileMenu";
            this.FileMenu.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF);
            this.FileMenu.ShowSubItems = false;
            this.FileMenu.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                    this.itemContainer1});
            this.LvTooltips.SetSuperTooltip(this.FileMenu, new DevComponents.DotNetBar.SuperTooltipInfo("Header", "", "Just a test", null, null, DevComponents.DotNetBar.eTooltipColor.Office2003));
            this.FileMenu.Text = "File";
            // 
            // itemContainer1
            // 
            this.itemContainer1.BackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.itemContainer1.BackgroundStyle.Class = "RibbonFileMenuContainer";
            this.itemContainer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer1.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer1.Name = "itemContainer1";
            this.itemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                    this.itemContainer2,
                    this.itemContainer4});
            // 
            // 
            // 
            this.itemContainer1.TitleStyle.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.itemContainer1.TitleStyle.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.itemContainer1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer2
            // 
            this.itemContainer2.BackgroundStyle.Class = "RibbonFileMenuTwoColumnContainer";
            this.itemContainer2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer2.ItemSpacing = 0;
            this.itemContainer2.Name = "itemContainer2";
            this.itemContainer2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                    this.itemContainer3,
                    this.FileRecentProjectList});
            // 
            // 
            // 
            this.itemContainer2.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer3
            // 
            this.itemContainer3.BackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.itemContainer3.BackgroundStyle.Class = "RibbonFileMenuColumnOneContainer";
            this.itemContainer3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer3.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer3.MinimumSize = new System.Drawing.Size(120, 0);
            this.itemContainer3.Name = "itemContainer3";
            this.itemContainer3.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                    this.FileNew,
                    this.FileOpenProject,
                    this.FileSaveProject,
                    this.FileCloseProject,
                    this.FileCloseCompressProject});
            // 
            // 
            // 
            this.itemContainer3.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // FileNew
            // 
            this.FileNew.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.FileNew.Image = global::BranoNex.Properties.Resources.FileNew1;
            this.FileNew.Name = "FileNew";
            this.FileNew.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[]{
                this.FileNewProject, this.FileNewConnectRemote});
            this.FileNew.SubItemsExpandWidth = 24;
            this.FileNew.Text = "New";
            this.FileNew.Click += new System.EventHandler(this.NewProjectClick);
            // 
            // FileNewProject
            // 
            this.FileNewProject.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.FileNewProject.Image = global::BranoNex.Properties.Resources.FileNewproject;
            this.FileNewProject.Name = "FileNewProject";
            this.FileNewProject.Text = "Project";
            this.FileNewProject.Click += new System.EventHandler(this.NewProjectClick);
            // 
            // FileNewConnectRemote
            // 
            this.FileNewConnectRemote.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.FileNewConnectRemote.Image = global::BranoNex.Properties.Resources.FileNewRemoteProject;
            this.FileNewConnectRemote.Name = "FileNewConnectRemote";
            this.LvTooltips.SetSuperTooltip(this.FileNewConnectRemote, new DevComponents.DotNetBar.SuperTooltipInfo("Connect to a Remote Project", "Give me <a href=\"\">more information</a>", resources.GetString("FileNewConnectRemote.SuperTooltip"), global::BranoNex.Properties.Resources.FileNewRemoteProject, global::BranoNex.Properties.Resources.Help, DevComponents.DotNetBar.eTooltipColor.Office2003));
            this.FileNewConnectRemote.Text = "Remote Project";
            this.FileNewConnectRemote.Click += new System.EventHandler(this.NewProjectExistingDbClick);
            
            // 
            // FileOpenProject
            // 
            this.FileOpenProject.BeginGroup = true;
            this.FileOpenProject.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.FileOpenProject.Image = global::BranoNex.Properties.Resources.FileOpen1;
            this.FileOpenProject.Name = "FileOpenProject";
            this.FileOpenProject.SubItemsExpandWidth = 24;
            this.FileOpenProject.Text = "&Open Project...";
            this.FileOpenProject.Click += new System.EventHandler(this.FileOpenClick);
        }

    }
}
