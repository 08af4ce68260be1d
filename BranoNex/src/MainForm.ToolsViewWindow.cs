/*
 * Handlers behind the main form's Tools and View ribbon commands, the project tree's file
 * drag-and-drop, the window menu and the built-in help browser. Several actions work on
 * ProjTree.SelectedNode and on the project's connection string, so what the tree has selected
 * decides which dataset, chart or device is changed. The drag handlers share state: DragOver
 * selects the device node under the cursor, and DragDrop then reads its target from that
 * selection. Tree node dragging is switched off while files are dragged over the tree and switched
 * back on on leave or drop. The View buttons' check marks are kept in step with dock panel
 * visibility by the tab-change and closing handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using BranoNex.Dialogs;
using BranoNex.ProjectItems;
using LvLogger;
using SolsaFen.Logging;
using Steema.TeeChart.Styles;
using Font = System.Drawing.Font;

namespace BranoNex
{
    public partial class MainForm : RibbonForm
    {
        /// <summary>
        /// Shifts the timestamps of the selected item by an offset chosen in a TimeChangeStart
        /// dialog. A RawDataset node is changed in the database, across the ID range
        /// DataStartId..DataEndId of its table. A ChartStartStop node is changed only in memory, on
        /// the X values of its chart's series. Any other node type gets an explanatory message and
        /// no change.
        /// </summary>
        private void buttonItem23_Click(object sender, EventArgs e)
        {
            Node actNode = ProjTree.SelectedNode;
            if (actNode == null) return;

            BranoNex.ProjectItems.Root actItem = actNode.Tag as BranoNex.ProjectItems.Root;

            // actItem is used here without a null check, so the selected node's Tag must be a
            // ProjectItems.Root.
            if(actItem.NodeType == NodeTypes.RawDataset || actItem.NodeType == NodeTypes.ChartStartStop)
            {
                if(actItem.NodeType == NodeTypes.RawDataset)
                {
                    // A start or end id of -1 stops the shift with a message. Only after this
                    // check are both ids read through .Value below.
                    if (actItem.DataStartId == -1 || actItem.DataEndId == -1)
                    {
                        MessageBox.Show("Dataset Active !!");
                        return;
                    }
                }

                DateTime fromTime, endTime;
                
                switch (actItem.NodeType)
                {
                    case NodeTypes.RawDataset:
                        // The timestamps of the first and last row of the range are read so that
                        // the dialog can show the current span.
                        fromTime = SolsaFen.Database.DbData.GetDateTimeForId(proj.ConnectionString, actItem.DataTableName, actItem.DataStartId.Value);
                        endTime = SolsaFen.Database.DbData.GetDateTimeForId(proj.ConnectionString, actItem.DataTableName, actItem.DataEndId.Value);
                        TimeChangeStart changeDlg = new TimeChangeStart(fromTime, endTime);
                        changeDlg.ShowDialog();
                        
                        if (changeDlg.DialogResult == DialogResult.OK)
                        {
                            // TimeDiff is the signed offset. Its Days, Hours, Minutes, Seconds and
                            // Milliseconds components all share its sign.
                            TimeSpan timeDiff = changeDlg.TimeDiff;
                            // This keeps the microsecond digits within the current millisecond.
                            // For example, 1 h 2 min 3.004567 s is 37230045670 ticks. Dropping the
                            // last digit (hundreds of nanoseconds) gives "3723004567", and the
                            // last three characters give "567". Tick strings of up to four
                            // characters are left as they are.
                            string microDigits = timeDiff.Ticks.ToString();
                            if (microDigits.Length > 4)
                            {
                                microDigits = microDigits.Remove(microDigits.Length - 1);
                                microDigits = microDigits.Substring(microDigits.Length - 3);
                            }

                            string runQueryTemplate = "UPDATE {0} SET `Date` = {1}(`Date`, {2}) WHERE ID >= {3} and ID <= {4};";
                            // The whole-day part goes into a separate statement. It uses ADDDATE
                            // when Days is positive and otherwise SUBDATE with the absolute day
                            // count, so zero days gives SUBDATE(`Date`, 0) and leaves the value
                            // unchanged. For a −1 day offset on table T with ids 10..20 this gives
                            // "UPDATE T SET `Date` = SUBDATE(`Date`, 1) WHERE ID >= 10 and ID <=
                            // 20;".
                            string updateSql = string.Format(runQueryTemplate, actItem.DataTableName, (timeDiff.Days > 0) ? "ADDDATE" : "SUBDATE", Math.Abs(timeDiff.Days), actItem.DataStartId.Value, actItem.DataEndId.Value);

                            // The remainder is written as a literal "h:m:s.mmmfff", where {5} is
                            // the millisecond component and {6} the three sub-millisecond digits,
                            // e.g. 1 h 2 min 3.004567 s gives "1:2:3.004567". The millisecond value
                            // is zero-padded to three digits.
                            runQueryTemplate = "UPDATE {0} SET `Date` = {1}(`Date`, \"{2}:{3}:{4}.{5:000}{6}\") WHERE ID >= {7} and ID <= {8};";
                            // The direction of the time part follows the sign of the whole span
                            // (Ticks), not of its time components, and only absolute values go
                            // into the literal.
                            updateSql += string.Format(runQueryTemplate, actItem.DataTableName, (timeDiff.Ticks > 0) ? "ADDTIME" : "SUBTIME", 
                                                       Math.Abs(timeDiff.Hours), Math.Abs(timeDiff.Minutes), Math.Abs(timeDiff.Seconds), 
                                                       Math.Abs(timeDiff.Milliseconds), microDigits, actItem.DataStartId.Value, actItem.DataEndId.Value);
                                                                                                                    
                            // The day statement and the time statement are joined into one SQL
                            // string and sent in a single ExecUpdate call, so together they move
                            // every row in the range by the full offset.
                            SolsaFen.Database.DbMain.ExecUpdate(proj.ConnectionString, updateSql);
                        }

                        break;
                    case NodeTypes.ChartStartStop:

                        // ChartStartStop items must hold a ViewRawChart in ViewForm. The chart
                        // shifted here is the one currently shown in that view.
                        Steema.TeeChart.TChart chart = (actItem.ViewForm as BranoNex.Views.ViewRawChart).DrawChart;
                        // These factors turn each span component into OLE Automation date units
                        // (fractions of a day), the unit TeeChart uses on a date axis.
                        // oneMicrosecond is one thousandth of a millisecond.
                        double oneMicrosecond = new TimeSpan(0, 0, 0, 0, 1).TotalDays / 1000d;
                        double msec = new TimeSpan(0, 0, 0, 0, 1).TotalDays;
                        double sec = new TimeSpan(0, 0, 0, 1, 0).TotalDays;
                        double min = new TimeSpan(0, 0, 1, 0, 0).TotalDays;
                        double hour = new TimeSpan(0, 1, 0, 0, 0).TotalDays;
                        double day = new TimeSpan(1, 0, 0, 0, 0).TotalDays;
                        fromTime = DateTime.FromOADate(chart.Axes.Bottom.MinXValue);
                        endTime = DateTime.FromOADate(chart.Axes.Bottom.MaxXValue);

                        // When the bottom axis minimum is negative, the two bounds are handed to
                        // the dialog swapped, so fromTime comes from MaxXValue.
                        if (chart.Axes.Bottom.MinXValue < 0)
                        {
                            fromTime = DateTime.FromOADate(chart.Axes.Bottom.MaxXValue);
                            endTime = DateTime.FromOADate(chart.Axes.Bottom.MinXValue);
                        }

                        TimeChangeStart changeDlg1 = new TimeChangeStart(fromTime, endTime);
                        changeDlg1.ShowDialog();

                        if (changeDlg1.DialogResult == DialogResult.OK)
                        {
                            var timeSpan = changeDlg1.TimeDiff;
                            string microDigits = timeSpan.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture);
                            if(microDigits.Length > 4)
                            {
                                microDigits = microDigits.Remove(microDigits.Length - 1);
                                microDigits = microDigits.Substring(microDigits.Length - 3);
                            }
                            // Here the three sub-millisecond digits are read as a count of
                            // microseconds and added with the oneMicrosecond factor. Unlike the database
                            // path, this treats a 4-digit tick value as microseconds as well.
                            int microseconds = Convert.ToInt32(microDigits);
                            
                            // Every X value of every series is moved by the sum of the scaled
                            // components. For example, a 1 h 30 min offset adds 1 × 1/24 + 30 ×
                            // 1/1440 = 0.0625 days. Negative components move the points back.
                            foreach (Series aSeries in chart.Series)
                            {
                                for (int x = 0; x < aSeries.XValues.Count; x++)
                                {
                                    aSeries.XValues[x] = aSeries.XValues[x] + (timeSpan.Days * day);
                                    aSeries.XValues[x] = aSeries.XValues[x] + (timeSpan.Hours * hour);
                                    aSeries.XValues[x] = aSeries.XValues[x] + (timeSpan.Minutes * min);
                                    aSeries.XValues[x] = aSeries.XValues[x] + (timeSpan.Seconds * sec);
                                    aSeries.XValues[x] = aSeries.XValues[x] + (timeSpan.Milliseconds * msec);
                                    aSeries.XValues[x] = aSeries.XValues[x] + (microseconds * oneMicrosecond);
                                }

                            }
                            // The values are changed in place, and Refresh redraws the chart with
                            // the shifted points. Nothing is written back to the database on this
                            // path.
                            chart.Refresh();
                        }

                        break;
                } // END SWITCH
            }
            else
            {
                // Reached for every node type other than RawDataset and ChartStartStop.
                DevComponents.DotNetBar.MessageBoxEx.Show(
                    "<b>Not a valid Channel or Dataset Item</b><br/>" +
                    "<br/>" +
                    "A Live Chart can only be generated for a Channel.<br/>" +
                    "Please select a Channel from the Project Tree and try again.", "Wrong Item selected",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// While external files are dragged over the tree, the tree's own node drag-and-drop is
        /// switched off. Drags that carry no file list leave it unchanged.
        /// </summary>
        private void ProjTree_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data == null || !e.Data.GetDataPresent(DataFormats.FileDrop)) return;

            ProjTree.DragDropEnabled = false;
        }

        /// <summary>
        /// Turns the tree's node dragging back on once the pointer leaves, undoing the change made
        /// in ProjTree_DragEnter.
        /// </summary>
        private void ProjTree_DragLeave(object sender, EventArgs e)
        {
            ProjTree.DragDropEnabled = true;
        }

        /// <summary>
        /// Decides the drop effect as the pointer moves. Only a node whose tag is a Device accepts
        /// a file, and that node becomes the selected node, which is where ProjTree_DragDrop later
        /// looks for its target.
        /// </summary>
        private void ProjTree_DragOver(object sender, DragEventArgs e)
        {
            if (!e.Data.GetDataPresent(DataFormats.FileDrop)) return;

            Point pt = ProjTree.PointToClient(Control.MousePosition);
            // The node is found by the vertical client coordinate only.
            Node nd = ProjTree.GetNodeAt(pt.Y);

            if (nd != null && nd.Tag != null)
            {
                // The direct cast expects every tagged tree node to hold a ProjectItems.Root.
                BranoNex.ProjectItems.Root tn = (BranoNex.ProjectItems.Root)nd.Tag;
                if(tn.NodeType == NodeTypes.Device)
                {
                    e.Effect = DragDropEffects.Copy;
                    ProjTree.SelectedNode = nd;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
            else
            {
                e.Effect = DragDropEffects.None;    
            }
        }

        /// <summary>
        /// Points the selected device's file-based source at the dropped file and starts the
        /// device. Afterwards it rebuilds the project tree so the new start state is shown.
        /// </summary>
        private void ProjTree_DragDrop(object sender, DragEventArgs e)
        {
            if (!e.Data.GetDataPresent(DataFormats.FileDrop)) return;

            string[] localPathsDropFiles = (string[])(e.Data.GetData(DataFormats.FileDrop));
            
            // A drop of more than one path is rejected with a warning and returns before the
            // tree's node dragging is re-enabled below.
            if (localPathsDropFiles.Count() > 1)
            {
                DevComponents.DotNetBar.MessageBoxEx.Show(
                    "<b>To many items for import</b><br/>" +
                    "<br/>" +
                    "At the moment we support only single file Drag & Drop!<br/>" +
                    "Use only one file and try again.", "Wrong Item Count", 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }


            // Copy is only set by ProjTree_DragOver over a Device node, so this branch runs only
            // for drops on devices.
            if (e.Effect == DragDropEffects.Copy)
            {
                if(((BranoNex.ProjectItems.Root)ProjTree.SelectedNode.Tag).NodeType == NodeTypes.Device)
                {
                    BranoNex.ProjectItems.Device item = (BranoNex.ProjectItems.Device)ProjTree.SelectedNode.Tag;

                    // The check compares exact runtime types, so only DsFile and DsBinary sources
                    // (not types derived from them) get the new file name. Other source kinds
                    // ignore the drop.
                    if (item.DeviceWork.SourceUsed.GetType() == typeof(SyleNo.DsFile) ||
                        item.DeviceWork.SourceUsed.GetType() == typeof(SyleNo.DsBinary))
                    {
                        if (item.DeviceWork.SourceUsed.GetType() == typeof(SyleNo.DsFile))
                        {
                            ((SyleNo.DsFile)item.DeviceWork.SourceUsed).FileName = localPathsDropFiles[0];
                        }
                        else
                        {
                            ((SyleNo.DsBinary)item.DeviceWork.SourceUsed).FileName = localPathsDropFiles[0];
                        }

                        // The new file name is saved to the database before Start is called.
                        SolsaFen.Device.DeviceHelper.SaveSourceSettingsToDb(proj.ConnectionString, item.DeviceWork);
                        var startResult = item.DeviceWork.Start();

                        // On a successful start the project's active flag is written and a
                        // DeviceStart statistics entry is recorded with the source's settings.
                        if (startResult == SolsaFen.Device.DeviceBase.StartResult.Ok)
                        {                            
                            SolsaFen.Database.DbSettings.WriteActive(proj.ConnectionString, item.DeviceWork.ProjectId, true);
                            StatData.DoStatData(item.DeviceWork.Title, item.DeviceWork.SourceUsed.GetSetting(), null,
                                                StatData.LvTypes.DeviceStart, null);
                        }
                        else
                        {
                            // A Disabled result is passed over silently. Any other failure is
                            // logged and shown to the user with its reason text.
                            if (startResult != SolsaFen.Device.DeviceBase.StartResult.Disabled)
                            {
                                Logger.Device.LogWarning("Device start aborted : " + item.DeviceWork.StartResultToString(startResult));
                                DevComponents.DotNetBar.MessageBoxEx.Show(
                                    "<b>The Device could not start.</b><br/>" +
                                    "<br/>" +
                                    "<b>Reason : </b>" + item.DeviceWork.StartResultToString(startResult), "Device Start aborted",
                                    MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                            }
                        }

                        // Must be the LAST Line since it will popolate everything again and needs to know Start/Stop status.
                        BranoNex.ProjectItems.Base.ProcessBase(proj.ConnectionString, ProjTree, proj);
                    }

                }
            }

            // Undoes the switch-off made in ProjTree_DragEnter once a drop has been handled.
            ProjTree.DragDropEnabled = true;
        }

        /// <summary>
        /// Shows or hides the logging dock panel to match the toggle button's checked state.
        /// </summary>
        private void LoggingToggleWindow_Click(object sender, EventArgs e)
        {
            BarUtilities.SetDockContainerVisible(LoggingBarTab, LoggingToggleWindow.Checked);
        }

        /// <summary>
        /// Each time the View tab is selected, every panel button's check mark is refreshed from
        /// its dock panel's current visibility, so marks stay right after panels were closed or
        /// opened elsewhere.
        /// </summary>
        private void RibbonSelectedRibbonTabChanged(object sender, EventArgs e)
        {
            if (((RibbonControl)sender).SelectedRibbonTabItem == ViewTab)
            {
                ViewToolProject.Checked = ProjectBarTab.Visible;
                ViewToolChartControl.Checked = ChartControlBarTab.Visible;
                ViewToolMeasure.Checked = MeasureBarTab.Visible;
                ViewToolProperties.Checked = PropertiesBarTab.Visible;
                ViewToolLogging.Checked = LoggingBarTab.Visible;
                ViewToolDirectHelp.Checked = DirectHelpBarTab.Visible;
            }
        }

        /// <summary>
        /// One handler serves all six View panel buttons and picks the dock panel by the sender's
        /// Name. A name not listed leaves item null and does nothing.
        /// </summary>
        private void ViewToolClick(object sender, EventArgs e)
        {
            string name = ((ButtonItem)sender).Name;
            DockContainerItem item = null;

            switch (name)
            {
                case "ViewToolProject":
                    item = ProjectBarTab;
                    break;
                case "ViewToolChartControl":
                    item = ChartControlBarTab;
                    break;
                case "ViewToolMeasure":
                    item = MeasureBarTab;
                    break;
                case "ViewToolProperties":
                    item = PropertiesBarTab;
                    break;
                case "ViewToolLogging":
                    item = LoggingBarTab;
                    break;
                case "ViewToolDirectHelp":
                    item = DirectHelpBarTab;
                    break;
            }

            // Toggles the panel. A hidden panel is shown and given focus, and a visible one is
            // hidden.
            if (item != null)
            {
                if (!item.Visible)
                {
                    BarUtilities.SetDockContainerVisible(item, true);
                    SolsaFen.Helper.GuiHelper.SetDockContainerFocus(item);
                }
                else
                {
                    BarUtilities.SetDockContainerVisible(item, false);
                }
            }            
        }

        /// <summary>
        /// When a dock bar closes, the View button of the bar's selected tab is unchecked. Only the
        /// selected tab is compared, so only that one button changes.
        /// </summary>
        private void BarClosing(object sender, BarClosingEventArgs e)
        {
            if (((Bar)sender).SelectedDockContainerItem == ProjectBarTab)
            {
                ViewToolProject.Checked = false;
            }
            if (((Bar)sender).SelectedDockContainerItem == ChartControlBarTab)
            {
                ViewToolChartControl.Checked = false;
            }
            if (((Bar)sender).SelectedDockContainerItem == MeasureBarTab)
            {
                ViewToolMeasure.Checked = false;
            }
            if (((Bar)sender).SelectedDockContainerItem == PropertiesBarTab)
            {
                ViewToolProperties.Checked = false;
            }
            if (((Bar)sender).SelectedDockContainerItem == LoggingBarTab)
            {
                ViewToolLogging.Checked = false;
            }
            if (((Bar)sender).SelectedDockContainerItem == DirectHelpBarTab)
            {
                ViewToolDirectHelp.Checked = false;
            }
        }

        /// <summary>
        /// Same mapping as BarClosing, from the bar's selected dock tab to its View button's check
        /// mark.
        /// </summary>
        private void BarRight_DockTabClosing(object sender, DockTabClosingEventArgs e)
        {
            // This event handler is called when a DockContainerItem is closed via
            // the tab close button

            if (((Bar)sender).SelectedDockContainerItem == ProjectBarTab)
            {
                ViewToolProject.Checked = false;
            }
            if (((Bar)sender).SelectedDockContainerItem == ChartControlBarTab)
            {
                ViewToolChartControl.Checked = false;
            }
            if (((Bar)sender).SelectedDockContainerItem == MeasureBarTab)
            {
                ViewToolMeasure.Checked = false;
            }
            if (((Bar)sender).SelectedDockContainerItem == PropertiesBarTab)
            {
                ViewToolProperties.Checked = false;
            }
            if (((Bar)sender).SelectedDockContainerItem == LoggingBarTab)
            {
                ViewToolLogging.Checked = false;
            }
            if (((Bar)sender).SelectedDockContainerItem == DirectHelpBarTab)
            {
                ViewToolDirectHelp.Checked = false;
            }
        }

        /// <summary>
        /// Switches the bars of all six dock panels to auto-hide. Only bars that exist and are
        /// visible are changed.
        /// </summary>
        private void ViewToolHideAllClick(object sender, EventArgs e)
        {
            // Layout is suspended while the bars change and resumed at the end, so the dock layout
            // is recalculated once rather than after each bar.
            BarManager.SuspendLayout = true;

            var anyParent = ProjectBarTab.ContainerControl as Bar;
            if (anyParent != null && anyParent.Visible)
            {
                anyParent.AutoHide = true;
            }

            anyParent = ChartControlBarTab.ContainerControl as Bar;
            if (anyParent != null && anyParent.Visible)
            {
                anyParent.AutoHide = true;
            }

            anyParent = MeasureBarTab.ContainerControl as Bar;
            if (anyParent != null && anyParent.Visible)
            {
                anyParent.AutoHide = true;
            }

            anyParent = PropertiesBarTab.ContainerControl as Bar;
            if (anyParent != null && anyParent.Visible)
            {
                anyParent.AutoHide = true;
            }

            anyParent = LoggingBarTab.ContainerControl as Bar;
            if (anyParent != null && anyParent.Visible)
            {
                anyParent.AutoHide = true;
            }
            
            anyParent = DirectHelpBarTab.ContainerControl as Bar;
            if (anyParent != null && anyParent.Visible)
            {
                anyParent.AutoHide = true;
            }

            BarManager.SuspendLayout = false;
        }

        /// <summary>
        /// Reverses ViewToolHideAllClick by turning auto-hide off on each visible panel bar, again
        /// inside a suspended layout.
        /// </summary>
        private void ViewToolShowAllClick(object sender, EventArgs e)
        {
            BarManager.SuspendLayout = true;

            var anyParent = ProjectBarTab.ContainerControl as Bar;
            if (anyParent != null && anyParent.Visible)
            {
                anyParent.AutoHide = false;
                anyParent.Visible = true;
            }

            anyParent = ChartControlBarTab.ContainerControl as Bar;
            if (anyParent != null && anyParent.Visible)
            {
                anyParent.AutoHide = false;
            }

            anyParent = MeasureBarTab.ContainerControl as Bar;
            if (anyParent != null && anyParent.Visible)
            {
                anyParent.AutoHide = false;
            }

            anyParent = PropertiesBarTab.ContainerControl as Bar;
            if (anyParent != null && anyParent.Visible)
            {
                anyParent.AutoHide = false;
            }

            anyParent = LoggingBarTab.ContainerControl as Bar;
            if (anyParent != null && anyParent.Visible)
            {
                anyParent.AutoHide = false;
            }

            anyParent = DirectHelpBarTab.ContainerControl as Bar;
            if (anyParent != null && anyParent.Visible)
            {
                anyParent.AutoHide = false;
            }

            BarManager.SuspendLayout = false;
        }

        /// <summary>
        /// Closes only the active MDI child. With no child open, nothing happens.
        /// </summary>
        private void ViewWinCloseClick(object sender, EventArgs e)
        {
            Form child = ActiveMdiChild;
            if (child != null) child.Close();
        }

        /// <summary>
        /// Counts down so that closing a form, which removes it from Application.OpenForms, does
        /// not shift forms not yet visited. Index 0 is never visited, and any form named "MainForm"
        /// is skipped as well.
        /// </summary>
        private void ViewWinCloseAllClick(object sender, EventArgs e)
        {
            for (int i = Application.OpenForms.Count - 1; i > 0; i--)
            {
                if (Application.OpenForms[i].Name != "MainForm")
                    Application.OpenForms[i].Close();
            }
        }

        /// <summary>
        /// LayoutMdi rearranges only this form's MDI children. Non-MDI forms are not moved.
        /// </summary>
        private void ViewWinCascadeClick(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.Cascade);
        }

        private void ViewWinTileHorClick(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileVertical);
        }

        private void ViewWinTileVerClick(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileHorizontal);
        }

        /// <summary>
        /// Same index range and name check as ViewWinCloseAllClick, but only the window state is
        /// changed, so the collection keeps its size during the loop.
        /// </summary>
        private void ViewWinMinAllClick(object sender, EventArgs e)
        {
            for (int i = Application.OpenForms.Count - 1; i > 0; i--)
            {
                if (Application.OpenForms[i].Name != "MainForm")
                    Application.OpenForms[i].WindowState = FormWindowState.Minimized;
            }
        }

        private void ViewWinNormalClick(object sender, EventArgs e)
        {
            for (int i = Application.OpenForms.Count - 1; i > 0; i--)
            {
                if (Application.OpenForms[i].Name != "MainForm")
                    Application.OpenForms[i].WindowState = FormWindowState.Normal;
            }
        }

        private void ViewWinMaximizeClick(object sender, EventArgs e)
        {
            for (int i = Application.OpenForms.Count - 1; i > 0; i--)
            {
                if (Application.OpenForms[i].Name != "MainForm")
                    Application.OpenForms[i].WindowState = FormWindowState.Maximized;
            }
        }

        /// <summary>
        /// Rebuilds the window switch menu each time it expands, so it always lists the MDI
        /// children open at that moment.
        /// </summary>
        private void ViewWinSwitchExpandChange(object sender, EventArgs e)
        {
            // Old entries are cleared first, so repeated expansions do not pile up duplicates.
            WindowContainer.SubItems.Clear();
            for (int i = 1; i < Application.OpenForms.Count; i++)
            {
                if (Application.OpenForms[i].Name != "MainForm" && Application.OpenForms[i].IsMdiChild)
                {
                    // Each entry is named after its OpenForms index and keeps its form in Tag,
                    // which bi_Click uses to raise that window.
                    var bi = new ButtonItem("MDI_window_" + i)
                                 {
                                     Text = Application.OpenForms[i].Text,
                                     Image = Properties.Resources.WindowShow,
                                     ButtonStyle = eButtonStyle.ImageAndText,
                                     ImagePosition = eImagePosition.Left,
                                     ImagePaddingHorizontal = 8,
                                     Tag = Application.OpenForms[i]
                                 };
                    bi.Click += bi_Click;
                    WindowContainer.SubItems.Add(bi);
                }
            }
        }

        /// <summary>
        /// Brings the form stored in the clicked entry's Tag to the front. Entries without a Tag
        /// are ignored.
        /// </summary>
        private void bi_Click(object sender, EventArgs e)
        {
            if (((ButtonItem)sender).Tag != null)
                ((Form)((ButtonItem)sender).Tag).BringToFront();
        }

        /// <summary>
        /// Opens the MinMaxAvg analysis dialog for the selected node. The Tag's runtime type must
        /// be exactly RawDataset, and any other type gets a message.
        /// </summary>
        private void buttonItem21_Click_1(object sender, EventArgs e)
        {
            Node actNode = ProjTree.SelectedNode;
            if (actNode == null) return;

            if (actNode.Tag.GetType() == typeof(RawDataset))
            {
                BranoNex.ProjectItems.Root item = (BranoNex.ProjectItems.Root)actNode.Tag;
                // The start id is unwrapped with .Value, while the end id is passed on as it is.
                BranoNex.Analysis.MinMaxAvg mma = new BranoNex.Analysis.MinMaxAvg(proj.ConnectionString, item.DataTableName, item.DataStartId.Value, item.DataEndId);
                mma.ShowDialog();
            }
            else
            {
                DevComponents.DotNetBar.MessageBoxEx.Show(
                    "<b>Not a valid Dataset Item</b><br/>" +
                    "<br/>" +
                    "An analysis can only be generated for a dataset.<br/>" +
                    "Please select a dataset from the Project Tree and try again.", "Wrong Item selected",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Same selection rule as buttonItem21_Click_1, but it opens the AverageFiltered analysis
        /// dialog for the dataset's table and id range.
        /// </summary>
        private void buttonItem25_Click(object sender, EventArgs e)
        {
            Node actNode = ProjTree.SelectedNode;
            if (actNode == null) return;

            if (actNode.Tag.GetType() == typeof(RawDataset))
            {
                BranoNex.ProjectItems.Root item = (BranoNex.ProjectItems.Root)actNode.Tag;
                BranoNex.Analysis.AverageFiltered af = new BranoNex.Analysis.AverageFiltered(proj.ConnectionString, item.DataTableName, item.DataStartId.Value, item.DataEndId);
                af.ShowDialog();
            }
            else
            {
                DevComponents.DotNetBar.MessageBoxEx.Show(
                    "<b>Not a valid Dataset Item</b><br/>" +
                    "<br/>" +
                    "An analysis can only be generated for a dataset.<br/>" +
                    "Please select a dataset from the Project Tree and try again.", "Wrong Item selected",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// A link in a super tooltip opens the help topic named by the link's HRef in the help
        /// pane.
        /// </summary>
        private void SuperTooltipMarkupLinkClick(object sender, MarkupLinkClickEventArgs e)
        {
            SolsaFen.Helper.DirectHelper.Select(e.HRef, true);
        }

        /// <summary>
        /// Opens the help topic "e".
        /// </summary>
        private void DirectHelpHomeClick(object sender, EventArgs e)
        {
            SolsaFen.Helper.DirectHelper.Select("e", true);
        }

        /// <summary>
        /// Back and forward are guarded by CanGoBack and CanGoForward, so clicks at either end of
        /// the history do nothing.
        /// </summary>
        private void DirectHelpBackClick(object sender, EventArgs e)
        {
            if(DirectHelp.CanGoBack) DirectHelp.GoBack();
        }

        private void DirectHelpPreviousClick(object sender, EventArgs e)
        {
            if(DirectHelp.CanGoForward) DirectHelp.GoForward();
        }

        /// <summary>
        /// Runs the document's Copy command. Nothing happens while no document is loaded.
        /// </summary>
        private void DirectHelpCopyTextClick(object sender, EventArgs e)
        {
            if(DirectHelp.Document != null) DirectHelp.Document.ExecCommand("Copy", false, null);
        }

        private void DirectHelpPrintClick(object sender, EventArgs e)
        {
            DirectHelp.ShowPrintPreviewDialog();
        }

        private void DirectHelpGoFullClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Switches the help language between EN and DE and then reloads the last topic. After each
        /// switch the button shows the image of the language it would switch to next.
        /// </summary>
        private void DirectHelpLanguageClick(object sender, EventArgs e)
        {
            if (SolsaFen.Helper.DirectHelper.ActiveLanguage == "EN")
            {
                DirectHelpLanguage.Image = Properties.Resources.DirectHelpEng;
                SolsaFen.Helper.DirectHelper.ActiveLanguage = "DE";
            }
            else
            {
                DirectHelpLanguage.Image = Properties.Resources.DirectHelpDeu;
                SolsaFen.Helper.DirectHelper.ActiveLanguage = "EN";
            }
            SolsaFen.Helper.DirectHelper.Select(SolsaFen.Helper.DirectHelper.LastTopic, true);  //reLoad last known topic with new Language
        }

        /// <summary>
        /// Stores the loaded page as the last topic so that a language switch can reload it.
        /// </summary>
        private void DirectHelp_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            SolsaFen.Helper.DirectHelper.LastTopic = e.Url.Segments[1].Replace(".htm", string.Empty);
            
        }

        /// <summary>
        /// Adds a host name or IP for remote database access. It requires a loaded project, which
        /// is taken to mean a non-empty ProjectFolder.
        /// </summary>
        private void ToolsAddHostToDb_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(proj.ProjectFolder))
            {
                MessageBox.Show("No project loaded!");
                return;
            }

            string host = string.Empty;
            // The input box writes the entry back through the ref parameter. Cancel or an empty
            // entry adds nothing.
            DialogResult retValue = SolsaFen.Helper.GuiHelper.InputBox("Insert Hostname or IP for Remote Access", "Host or IP", ref host);
            if (retValue == DialogResult.OK && !String.IsNullOrEmpty(host))
            {
                // The result is only logged, as verbose on success and as an error on failure. No
                // message is shown to the user.
                if (SolsaFen.Database.DbMain.AddHostForAccess(proj.ConnectionString, host))
                {
                    Logger.Database.LogVerbose("Insert new Host '{0}' to Database", host);
                }
                else
                {
                    Logger.Database.LogError("Insert new Host '{0}' to Database failed", host);
                }
            }
        }

        /// <summary>
        /// The components container is disposed only on an explicit Dispose (disposing is true),
        /// while the base form is disposed in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
