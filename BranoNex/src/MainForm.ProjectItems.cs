/*
 * Implements the project-tree side of the main form: adding view items under dataset or channel
 * nodes, reordering and deleting nodes, styling node captions, editing captions in place, and
 * acting on chart series. Each add handler calls proj.Ready(true) first. If it may proceed, it
 * creates a tree node under the selection and builds an item that copies the source node's ids and
 * data range. It then opens the item's window and refreshes the tree through Base.ProcessBase.
 * Caption styling works by adding or removing HTML-like tags in Node.Text, and each change is
 * written back through DbProject.UpdateText, keyed by the node's ProjectId. The popup-open handler
 * reads those tags to set the menu controls, and the cell-edit pair hides the tags while editing
 * and puts them back afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Compression;
using System.Linq;
using System.Runtime.Versioning;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using BranoNex.ProjectItems;
using BranoNex.Views;
using LvLogger;
using SolsaFen;
using SolsaFen.Database;
using SolsaFen.Device;
using SolsaFen.Helper;
using Steema.TeeChart.Editors;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using Steema.TeeChart;
using RawDataset = BranoNex.ProjectItems.RawDataset;


namespace BranoNex
{
    public partial class MainForm : RibbonForm
    {
        /// <summary>
        /// Source of the lines that buttonItem38_Click copies to the clipboard.
        /// </summary>
        private ListBox LogBox;
        private ButtonItem SeriesMenu;
        private ButtonItem ProjPopupSourceConfig;
        private ButtonItem ProjPopupDeviceToolbox;
        private ButtonItem ItemBold;
        private ButtonItem ItemItalic;
        private ButtonItem ItemUnderline;
        private ColorPickerDropDown ItemColor;
        private ComboBoxItem ItemFontsize;
        private ButtonItem ItemSuperscript;
        private ComboBoxItem ItemFontname;
        /// <summary>
        /// Lists the series of the current chart; its Tag or Chart.Parent is taken as a
        /// ViewRawChart so axis styling can be reapplied after series visibility changes.
        /// </summary>
        private ChartListBox ChartListBox;
        private AdvTree ProjTree;
        private ButtonItem ProjPopupOpenWindow;

        /// <summary>
        /// Shared project state used by these handlers: the Ready check, the database
        /// ConnectionString, the DatasetUpdateLock around tree edits, and Temp, which holds a
        /// caption across an in-place edit.
        /// </summary>
        private BranoNex.ProjectItems.Project proj;

        #region Table Tools

        private void ProjectAddStaticTable_Click(object sender, EventArgs e)
        {
            // Ready(true) decides the path: 1 does nothing, 2 starts the new-project flow, and any
            // other value continues with the insert.
            switch (proj.Ready(true))
            {
                case 1:
                    break;
                case 2:
                    FileNewProjectBegin();
                    break;
                default:
                    Node selected = ProjTree.SelectedNode;
                    // The exact type comparison accepts only RawDataset itself, not a type derived
                    // from it; any other selection shows the help message instead.
                    if (selected != null && selected.Tag.GetType() == typeof(RawDataset))
                    {
                        RawDataset ds = (RawDataset)selected.Tag;
                        // The new node is captioned "Table " plus the dataset's caption, including
                        // any style tags that caption carries.
                        Node node = Base.CreateNode(NodeTypes.StaticTable, "Table " + selected.Text);
                        selected.Nodes.Add(node);
                        ProjTree.SelectedNode = node;
                        selected.Expand();

                        StaticTable item = new StaticTable();
                        item.Project = proj;
                        item.NodeFormText = node.Text;
                        item.NodeType = NodeTypes.StaticTable;
                        item.DeviceId = ds.DeviceId;
                        item.DataTableName = ds.DataTableName;
                        // The parent's ProjectId links the new item to its dataset in the project
                        // store; DataStartId and DataEndId limit the table to the dataset's data
                        // range.
                        item.TreeParentId = ((Root)selected.Tag).ProjectId;
                        item.DataStartId = ds.DataStartId;
                        item.DataEndId = ds.DataEndId;
                        item.ViewItem = true;
                        node.Tag = item;
                        // The window is created before ProcessBase runs, so the tree refresh
                        // already sees the node with its configured Tag.
                        item.CreateWindow(node, true, true);
                        Base.ProcessBase(proj.ConnectionString, this.ProjTree, proj);
                    }
                    else
                    {
                        DirectHelper.ShowCommonHelp("E_Gui_Proj_Table", "Table View", "How to insert a Table view to the project", "A Table view can only be generated for a Dataset.<br/>Please select a Dataset from the Project Tree and try again.",
                            "Not a valid Dataset Item", "Insert problem");
                    }
                    break;
            }
        }

        private void ProjectAddStaticGpsChart_Click(object sender, EventArgs e)
        {
            switch (proj.Ready(true))
            {
                case 1:
                    break;
                case 2:
                    FileNewProjectBegin();
                    break;
                default:
                    Node selected = ProjTree.SelectedNode;
                    if (selected != null && selected.Tag.GetType() == typeof(RawDataset))
                    {
                        RawDataset ds = (RawDataset)selected.Tag;
                        // Same flow as the table insert, but the GPS item also copies the
                        // dataset's Channel.
                        Node node = Base.CreateNode(NodeTypes.StaticGps, "GPS " + selected.Text);
                        selected.Nodes.Add(node);
                        ProjTree.SelectedNode = node;
                        selected.Expand();

                        StaticGps item = new StaticGps();
                        item.Project = proj;
                        item.NodeFormText = node.Text;
                        item.NodeType = NodeTypes.StaticGps;
                        item.DeviceId = ds.DeviceId;
                        item.Channel = ds.Channel;
                        item.DataTableName = ds.DataTableName;
                        item.TreeParentId = ((Root)selected.Tag).ProjectId;
                        item.DataStartId = ds.DataStartId;
                        item.DataEndId = ds.DataEndId;
                        item.ViewItem = true;
                        node.Tag = item;
                        item.CreateWindow(node, true, true);
                        Base.ProcessBase(proj.ConnectionString, this.ProjTree, proj);
                    }
                    else
                    {
                        DirectHelper.ShowCommonHelp("E_Gui_Proj_Gps", "Static View GPS", "How to insert a GPS View to the project", "A GPS Chart can only be generated for a Dataset.<br/>Please select a Dataset from the Project Tree and try again.",
                            "Not a valid Dataset Item", "Insert problem");
                    }
                    break;
            }
        }

        #endregion

        #region Static Text Tools

        private void ProjectAddStaticText_Click(object sender, EventArgs e)
        {
        }
        #endregion

        #region Chart Tools

        /// <summary>
        /// A chart can be built from two kinds of source, and the source type decides the chart
        /// type: a Channel gives a moving live chart captioned "Live Chart", and a RawDataset gives
        /// a start/stop chart that reuses the dataset's caption.
        /// </summary>
        private void ProjectAddChartClick(object sender, EventArgs e)
        {
            switch (proj.Ready(true))
            {
                case 1:
                    break;
                case 2:
                    FileNewProjectBegin();
                    break;
                default:
                    Node selected = ProjTree.SelectedNode;
                    if (selected != null)
                    {
                        NodeTypes nt = NodeTypes.None;
                        string nodeText = string.Empty;
                        Type type = selected.Tag.GetType();
                        // The two type checks are separate ifs on exact types; if neither matches,
                        // nt stays None and the code falls through to the help message.
                        if (type == typeof (Channel))
                        {
                            nt = NodeTypes.ChartMoving;
                            nodeText = "Live Chart";
                        }
                        if (type == typeof (RawDataset))
                        {
                            nt = NodeTypes.ChartStartStop;
                            nodeText = selected.Text;
                        }
                        if (nt != NodeTypes.None)
                        {
                            // Reached only for Channel or RawDataset, so the cast to Root is
                            // expected to hold for both; every source field, including the data
                            // range, is copied from it.
                            Root source = (Root) selected.Tag;
                            Node node = Base.CreateNode(nt, nodeText);
                            selected.Nodes.Add(node);
                            ProjTree.SelectedNode = node;
                            selected.Expand();

                            PiChart item = new PiChart();
                            item.Project = proj;
                            item.NodeFormText = nodeText;
                            item.NodeType = nt;
                            item.DataTableName = source.DataTableName;
                            item.TreeParentId = ((Root) selected.Tag).ProjectId;
                            item.DeviceId = source.DeviceId;
                            item.Channel = source.Channel;
                            item.DataStartId = source.DataStartId;
                            item.DataEndId = source.DataEndId;
                            item.ViewItem = true;
                            node.Tag = item;
                            item.CreateWindow(node, true, true);
                            Base.ProcessBase(proj.ConnectionString, this.ProjTree, proj);
                            // Lets pending window messages run after the window is created and the
                            // tree is refreshed, and before the chart is activated.
                            Application.DoEvents();

                            item.Active(true);
                            // This break leaves the switch after a successful insert; every other
                            // default path reaches the help message below.
                            break;
                        }
                    }
                    // Shown when nothing is selected, or when the selection is neither a Channel
                    // nor a RawDataset.
                    DirectHelper.ShowCommonHelp("E_Gui_Proj_Chart", "Chart View", "How to insert a Chart View to the project",
                        "A Chart can only be generated for a Dataset (static chart) or Channel (live Chart).<br/>Please select a Dataset or Channel from the Project Tree and try again.",
                        "Not a valid Channel or Dataset Item", "Insert problem");
                    break;
            }
        }
        #endregion

        #region Real Time Tools
        private void ProjectAddLiveGauge_Click(object sender, EventArgs e)
        {
            switch (proj.Ready(true))
            {
                case 1:
                    break;
                case 2:
                    FileNewProjectBegin();
                    break;
                default:
                    Node selected = ProjTree.SelectedNode;
                    // Live views accept only a Channel node; unlike the dataset-based items, no
                    // DataStartId or DataEndId is copied.
                    if (selected != null && selected.Tag.GetType() == typeof(Channel))
                    {
                        Channel channel = (Channel)selected.Tag;
                        Node node = Base.CreateNode(NodeTypes.LiveGauge, "Live Gauge");
                        selected.Nodes.Add(node);
                        ProjTree.SelectedNode = node;
                        selected.Expand();

                        LiveGauge item = new LiveGauge();
                        item.Project = proj;
                        item.NodeFormText = node.Text;
                        item.NodeType = NodeTypes.LiveGauge;
                        item.DataTableName = channel.DataTableName;
                        item.TreeParentId = ((Root)selected.Tag).ProjectId;
                        item.DeviceId = channel.DeviceId;
                        item.Channel = channel.Channel;                        
                        item.ViewItem = true;
                        node.Tag = item;
                        item.CreateWindow(node, true, true);
                        Base.ProcessBase(proj.ConnectionString, this.ProjTree, proj);
                    }
                    else
                    {
                        DirectHelper.ShowCommonHelp("E_Gui_Proj_Circular_Gauge", "Circular Gauge View", "How to insert a TCircular Gauge to the project", "A Circular Gauge can only be generated for a Channel.<br/>Please select a Channel from the Project Tree and try again.",
                            "Not a valid Channel Item", "Insert problem");
                    }
                    break;
            }
        }

        private void ProjectAddLiveText_Click(object sender, EventArgs e)
        {
            switch (proj.Ready(true))
            {
                case 1:
                    break;
                case 2:
                    FileNewProjectBegin();
                    break;
                default:
                    Node selected = ProjTree.SelectedNode;
                    // Same Channel-only flow as the live gauge, producing a LiveText item
                    // captioned "Live Text".
                    if (selected != null && selected.Tag.GetType() == typeof(Channel))
                    {
                        Channel channel = (Channel)selected.Tag;
                        Node node = Base.CreateNode(NodeTypes.LiveText, "Live Text");
                        selected.Nodes.Add(node);
                        ProjTree.SelectedNode = node;
                        selected.Expand();

                        LiveText item = new LiveText();
                        item.Project = proj;
                        item.NodeFormText = node.Text;
                        item.NodeType = NodeTypes.LiveText;
                        item.DataTableName = channel.DataTableName;
                        item.TreeParentId = ((Root)selected.Tag).ProjectId;
                        item.DeviceId = channel.DeviceId;
                        item.Channel = channel.Channel;
                        item.ViewItem = true;
                        node.Tag = item;
                        item.CreateWindow(node, true, true);
                        Base.ProcessBase(proj.ConnectionString, this.ProjTree, proj);
                    }
                    else
                    {
                        DirectHelper.ShowCommonHelp("E_Gui_Proj_Text", "Last Values View", "How to insert a Last Values view to the project", "A Last Values view can only be generated for a Channel.<br/>Please select a Channel from the Project Tree and try again.",
                            "Not a valid Channel Item", "Insert problem");
                    }
                    break;
            }
        }
        #endregion

        private void ProjectMoveUp_Click(object sender, EventArgs e)
        {
            Node nd = ProjTree.SelectedNode;
            if (nd == null)
                return;
            // Top-level nodes have no parent, so they move within the tree's own root collection.
            NodeCollection parentListItems = nd.Parent != null ? nd.Parent.Nodes : ProjTree.Nodes;

            // Holding the project's DatasetUpdateLock keeps this reorder and its save from running
            // at the same time as any other code that takes the same lock.
            lock (proj.DatasetUpdateLock)
            {

                // The first sibling (index 0) cannot move up. For index 2, the node is removed and
                // reinserted at 1, which swaps it with its previous sibling.
                if (nd.Index >= 1)
                {
                    int newPosition = nd.Index - 1;
                    parentListItems.Remove(nd);
                    parentListItems.Insert(newPosition, nd);
                    ProjTree.SelectNode(nd, eTreeAction.Code);
                    // Writes the new sibling order of the whole tree to the project database, so
                    // the order survives a reload.
                    Base.SaveTreeSort(proj.ConnectionString, ProjTree);
                }
            }
        }

        private void ProjectMoveDown_Click(object sender, EventArgs e)
        {
            Node nd = ProjTree.SelectedNode;
            if (nd == null)
                return;
            NodeCollection parentItemList = nd.Parent != null ? nd.Parent.Nodes : ProjTree.Nodes;

            lock (proj.DatasetUpdateLock)
            {
                // Only nodes before the last sibling can move. With 3 siblings, Count - 2 = 1, so
                // indexes 0 and 1 move down and index 2 stays.
                if (nd.Index <= parentItemList.Count - 2)
                {
                    int newPosition = nd.Index + 1;
                    parentItemList.Remove(nd);
                    parentItemList.Insert(newPosition, nd);
                    ProjTree.SelectNode(nd, eTreeAction.Code);
                    Base.SaveTreeSort(proj.ConnectionString, ProjTree);
                }
            }
        }

        private void ProjectMakeRoot_Click(object sender, EventArgs e)
        {
            Node nd = ProjTree.SelectedNode;
            if (nd == null)
                return;
            Root rt = (Root)nd.Tag;

            // Only Folder and Device nodes can be lifted to the top level; the cast assumes every
            // node's Tag is a Root.
            if (rt.NodeType == NodeTypes.Folder || rt.NodeType == NodeTypes.Device)
            {
                lock (proj.DatasetUpdateLock)
                {
                    // Level 0 is already top level, so nothing changes and nothing is saved.
                    if (nd.Level != 0)
                    {
                        nd.Parent.Nodes.Remove(nd);
                        // Inserting at Count appends the node as the last top-level entry, and it
                        // takes its subtree with it.
                        ProjTree.Nodes.Insert(ProjTree.Nodes.Count, nd);
                        ProjTree.SelectNode(nd, eTreeAction.Code);
                        Base.SaveTreeSort(proj.ConnectionString, ProjTree);
                    }
                }
            }
        }

        private void ProjectUpdateClick(object sender, EventArgs e)
        {
            switch (proj.Ready(true))
            {
                case 1:
                    break;
                case 2:
                    FileNewProjectBegin();
                    break;
                default:
                    LvLogger.Logger.Project.EnterMethod("Update Datasets");
                    // Refreshes the tree from the project database; the logger brackets the call
                    // with enter and leave entries.
                    Base.ProcessBase(proj.ConnectionString, this.ProjTree, proj);
                    LvLogger.Logger.Project.LeaveMethod("Update Datasets done");
                    break;
            }
        }

        private void ProjectDeleteClick(object sender, EventArgs e)
        {

            switch (proj.Ready(true))
            {
                case 1:
                    break;
                case 2:
                    FileNewProjectBegin();
                    break;
                default:

                    Node node = ProjTree.SelectedNode;
                    // The modifier state is read at click time. Shift deletes only when it is the
                    // sole modifier, because Shift combined with Ctrl does not equal Keys.Shift;
                    // the resulting flag is passed to Base.DeleteNode.
                    Keys modifier = ModifierKeys;
                    if (node == null)
                        break;

                    lock (proj.DatasetUpdateLock)
                    {
                        // The deletion runs under DatasetUpdateLock, the same lock the move
                        // handlers use.
                        Base.DeleteNode(proj.ConnectionString, ProjTree, node, modifier == Keys.Shift);
                    }
                    break;
            }
        }

        /// <summary>
        /// Sizes the single tree column to the tree width minus fixed margins of 22 and 8 and, when
        /// one is present, the vertical scrollbar. For example, a width of 300 with a 17-pixel
        /// scrollbar gives 300 - 22 - 17 - 8 = 253.
        /// </summary>
        private void ResizeTreeColumns()
        {
            if (ProjTree.VScrollBar != null)
            {
                ProjTree.Columns[0].Width.Absolute = ProjTree.Width - 22 - ProjTree.VScrollBar.Width - 8;
            }
            else
            {
                ProjTree.Columns[0].Width.Absolute = ProjTree.Width - 22 - 8;
            }
        }

        private void chartListBox1_MouseDown(object sender, MouseEventArgs e)
        {
            // An empty list returns at once; a right-click first selects the item under the
            // cursor.
            if (ChartListBox.Items.Count == 0) return;
            if (e.Button == MouseButtons.Right)
            {
                ChartListBox.SelectedIndex = ChartListBox.IndexFromPoint(e.Location);
                // IndexFromPoint returns -1 when the click is not over an item, so the series menu
                // only opens over a series.
                if (ChartListBox.SelectedIndex != -1)
                {
                    SeriesMenu.Popup(Control.MousePosition);
                }
            }
        }

        /// <summary>
        /// After a series is switched on or off, the axis style is reapplied with the chart's
        /// current axis view type, but only when the list's Tag holds a ViewRawChart.
        /// </summary>
        private void ChartListBoxChangeActive(object sender, NotifySeriesEventArgs e)
        {
            if (ChartListBox.Tag != null)
                {
                    if (ChartListBox.Tag.GetType() == typeof(ViewRawChart))
                    {
                        ViewRawChart vrc = (ViewRawChart)ChartListBox.Tag;
                        vrc.SetAxisStyle(vrc.CurrentAxisViewType);
                    }
                }
        }

        private void buttonItem21_Click(object sender, EventArgs e)
        {
            // Calls the selected item's own Delete directly, without the Ready check, the
            // DatasetUpdateLock or the Shift handling that ProjectDeleteClick uses.
            Node node = ProjTree.SelectedNode;
            Root rt = (Root)node.Tag;
            rt.Delete();
        }

        private void buttonItem38_Click(object sender, EventArgs e)
        {
            ListBox.ObjectCollection items = LogBox.Items;
            // Joins all log lines with CRLF, including after the last line. Clipboard.SetText
            // fails on an empty string, so an empty log copies nothing.
            string text = items.Cast<object>().Aggregate(string.Empty, (current, item) => current + (item + "\r\n"));
            if (text.Length > 0)
                System.Windows.Forms.Clipboard.SetText(text);
        }

        /******PROJECT MENU*****/

        private string HandleSimpleStyles(string input, string style)
        {
            // Toggles one tag pair. "Name" becomes "<b>Name</b>". A caption that already contains
            // "<b>" has every "<b>" and "</b>" removed, wherever they appear.
            if (!input.Contains("<" + style + ">"))
            {
                input = "<" + style + ">" + input + "</" + style + ">";
            }
            else
            {
                input = input.Replace("<" + style + ">", string.Empty).Replace("</" + style + ">", string.Empty);
            }
            return input;
        }

        private void ItemBoldClick(object sender, EventArgs e)
        {
            Node node = ProjTree.SelectedNode;
            node.Text = HandleSimpleStyles(node.Text, "b");
            // The styled caption is written to the project database under the item's ProjectId, so
            // the markup is what gets stored and later restored.
            DbProject.UpdateText(proj.ConnectionString, node.Text, ((Root)node.Tag).ProjectId);
        }

        private void ItemItalicClick(object sender, EventArgs e)
        {
            Node node = ProjTree.SelectedNode;
            node.Text = HandleSimpleStyles(node.Text, "i");
            DbProject.UpdateText(proj.ConnectionString, node.Text, ((Root)node.Tag).ProjectId);
        }

        private void ItemUnderlineClick(object sender, EventArgs e)
        {
            Node node = ProjTree.SelectedNode;
            node.Text = HandleSimpleStyles(node.Text, "u");
            DbProject.UpdateText(proj.ConnectionString, node.Text, ((Root)node.Tag).ProjectId);
        }

        private void ItemSuperscriptClick(object sender, EventArgs e)
        {
            Node node = ProjTree.SelectedNode;
            // The "s" tag is the one ProjectMenu_PopupOpen checks to set the superscript button.
            node.Text = HandleSimpleStyles(node.Text, "s");
            DbProject.UpdateText(proj.ConnectionString, node.Text, ((Root)node.Tag).ProjectId);
        }

        private void ItemColor_SelectedColorChanged(object sender, EventArgs e)
        {
            Node node = ProjTree.SelectedNode;
            // Builds an HTML hex colour from the RGB channels; alpha is dropped. R=255, G=128, B=0
            // gives "#FF8000".
            string color = string.Format("#{0:X2}{1:X2}{2:X2}", ItemColor.SelectedColor.R, ItemColor.SelectedColor.G, ItemColor.SelectedColor.B);
            if (node.Text.Contains("color"))
            {
                // Replaces the value of an existing six-digit color attribute and leaves the rest
                // of the markup unchanged.
                node.Text = Regex.Replace(node.Text, @"color=""(#[0-9a-fA-F]{6})""", "color=\"" + color + "\"");
            }
            else
            {
                if (node.Text.Contains("<font"))
                {
                    // Adds the attribute to the first existing font tag, so face, size and color
                    // end up in one tag rather than in nested ones.
                    node.Text = node.Text.Replace("<font", "<font color=\"" + color + "\"");
                }
                else
                {
                    // With no font tag yet, the whole caption is wrapped in a new font element.
                    node.Text = "<font color=\"" + color + "\">" + node.Text + "</font>";
                }
            }
            DbProject.UpdateText(proj.ConnectionString, node.Text, ((Root)node.Tag).ProjectId);
        }

        private void ItemFontname_SelectedIndexChanged(object sender, EventArgs e)
        {
            Node node = ProjTree.SelectedNode;
            string font = ((ComboItem)ItemFontname.SelectedItem).Text;
            if (node.Text.Contains("face"))
            {
                // The pattern accepts letters, digits, underscores and spaces, so multi-word faces
                // such as "Times New Roman" are replaced whole.
                node.Text = Regex.Replace(node.Text, "face=\"([\\s\\w]+)\"", "face=\"" + font + "\"");
            }
            else
            {
                if (node.Text.Contains("<font"))
                {
                    node.Text = node.Text.Replace("<font", "<font face=\"" + font + "\"");
                }
                else
                {
                    node.Text = "<font face=\"" + font + "\">" + node.Text + "</font>";
                }
            }
            DbProject.UpdateText(proj.ConnectionString, node.Text, ((Root)node.Tag).ProjectId);
        }

        /// <summary>
        /// Computes the new font size from the size combo's current text. Type 0 uses it unchanged,
        /// type 1 adds one up to a cap of 12, and type 2 subtracts one down to a floor of 7;
        /// selected 12 with type 1 gives 13, which is clamped back to 12. The result is written
        /// into the caption's font tag in the same way as the colour and face.
        /// </summary>
        private string ChangeTextSize(string input, byte type)
        {
            int size = Convert.ToInt32(((ComboItem)ItemFontsize.SelectedItem).Text);
            if (type == 1)
            { //Increase
                size += 1;
                if (size > 12)
                {
                    size = 12;
                }
            }
            if (type == 2)
            { //Decrease
                size -= 1;
                if (size < 7)
                {
                    size = 7;
                }
            }
            if (input.Contains("size"))
            {
                // Matches one- or two-digit sizes only, the same form ProjectMenu_PopupOpen reads
                // back.
                input = Regex.Replace(input, @"size=""([0-9]{1,2})""", "size=\"" + size + "\"");
            }
            else
            {
                if (input.Contains("<font"))
                {
                    input = input.Replace("<font", "<font size=\"" + size + "\"");
                }
                else
                {
                    input = "<font size=\"" + size + "\">" + input + "</font>";
                }
            }
            return input;
        }

        private void ItemFontsize_SelectedIndexChanged(object sender, EventArgs e)
        {
            Node node = ProjTree.SelectedNode;
            // Type 0 applies the size picked in the combo without stepping it.
            node.Text = ChangeTextSize(node.Text, 0);
            DbProject.UpdateText(proj.ConnectionString, node.Text, ((Root)node.Tag).ProjectId);
        }

        private void ItemIncrease_Click(object sender, EventArgs e)
        {
            Node node = ProjTree.SelectedNode;
            node.Text = ChangeTextSize(node.Text, 1);
            DbProject.UpdateText(proj.ConnectionString, node.Text, ((Root)node.Tag).ProjectId);
        }

        private void ItemDecrease_Click(object sender, EventArgs e)
        {
            Node node = ProjTree.SelectedNode;
            node.Text = ChangeTextSize(node.Text, 2);
            DbProject.UpdateText(proj.ConnectionString, node.Text, ((Root)node.Tag).ProjectId);
        }

        private void ItemClearStyle_Click(object sender, EventArgs e)
        {
            Node node = ProjTree.SelectedNode;
            // The lazy pattern removes each tag separately, so "<font
            // color=\"#FF0000\"><b>Temp</b></font>" becomes "Temp"; all styling is dropped, not
            // just one kind.
            node.Text = Regex.Replace(node.Text, @"<(.|\n)*?>", string.Empty);
            DbProject.UpdateText(proj.ConnectionString, node.Text, ((Root)node.Tag).ProjectId);
        }

        private void ProjectMenu_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            Node node = ProjTree.SelectedNode;
            if (node == null)
            {
                // With no selection, the popup does not open at all.
                e.Cancel = true;
                return;
            }

            NodeTypes nt = ((Root)node.Tag).NodeType;
            string name = node.Text;

            // Source configuration and the device toolbox apply only to Device nodes; Open Window
            // is disabled for structural nodes such as Garbage, Device, Channel, Folder and
            // RawDataset.
            ProjPopupSourceConfig.Enabled = (nt == NodeTypes.Device);
            ProjPopupDeviceToolbox.Enabled = (nt == NodeTypes.Device);
            ProjPopupOpenWindow.Enabled = (nt != NodeTypes.Garbage && nt != NodeTypes.Device && nt != NodeTypes.Channel && nt != NodeTypes.Folder && nt != NodeTypes.RawDataset);

            ItemBold.Checked = name.Contains("<b>");
            ItemItalic.Checked = name.Contains("<i>");
            ItemUnderline.Checked = name.Contains("<u>");
            ItemSuperscript.Checked = name.Contains("<s>");
            // The handlers are detached so that setting the controls to match the caption below
            // does not fire them and rewrite the caption and database.
            ItemFontname.SelectedIndexChanged -= ItemFontname_SelectedIndexChanged;
            ItemColor.SelectedColorChanged -= ItemColor_SelectedColorChanged;
            ItemFontsize.SelectedIndexChanged -= ItemFontsize_SelectedIndexChanged;
            if (name.Contains("<font"))
            {
                if (name.Contains("face"))
                {
                    Match match = Regex.Match(name, "face=\"([\\s\\w]+)\"");
                    if (match.Success)
                    {
                        // Known faces map to fixed combo positions; an unknown face, a caption
                        // with no face attribute, or one with no font tag at all falls back to
                        // index 5.
                        switch (match.Groups[1].ToString())
                        {
                            case "Arial":
                                ItemFontname.SelectedIndex = 0;
                                break;
                            case "Arial Black":
                                ItemFontname.SelectedIndex = 1;
                                break;
                            case "Courier New":
                                ItemFontname.SelectedIndex = 2;
                                break;
                            case "Helvetica":
                                ItemFontname.SelectedIndex = 3;
                                break;
                            case "Impact":
                                ItemFontname.SelectedIndex = 4;
                                break;
                            case "Microsoft Sans Serif":
                                ItemFontname.SelectedIndex = 5;
                                break;
                            case "Tahoma":
                                ItemFontname.SelectedIndex = 6;
                                break;
                            case "Times New Roman":
                                ItemFontname.SelectedIndex = 7;
                                break;
                            case "Trebuchet MS":
                                ItemFontname.SelectedIndex = 8;
                                break;
                            case "Verdana":
                                ItemFontname.SelectedIndex = 9;
                                break;
                            default:
                                ItemFontname.SelectedIndex = 5;
                                break;
                        }
                    }
                }
                else
                {
                    ItemFontname.SelectedIndex = 5;
                }
                if (name.Contains("size"))
                {
                    Match match = Regex.Match(name, @"size=""([0-9]{1,2})""");
                    if (match.Success)
                    {
                        int size = Convert.ToInt32(match.Groups[1].ToString());
                        // Index = size - 7, the inverse of how ChangeTextSize writes sizes, so
                        // size 10 selects index 3 and size 7 selects index 0.
                        ItemFontsize.SelectedIndex = size - 7;
                    }
                }
                else
                {
                    // A font tag without a size attribute shows index 1, which under the size - 7
                    // mapping is size 8.
                    ItemFontsize.SelectedIndex = 1;
                }
                if (name.Contains("color"))
                {
                    Match match = Regex.Match(name, @"color=""(#[0-9a-fA-F]{6})""");
                    if (match.Success)
                    {
                        // ColorTranslator.FromHtml parses the "#RRGGBB" value captured by the
                        // regex back into a Color.
                        ItemColor.SelectedColor = ColorTranslator.FromHtml(match.Groups[1].ToString());
                    }
                }
                else
                {
                    ItemColor.SelectedColor = Color.Black;
                }
            }
            else
            {
                // A caption with no font tag shows the defaults: face index 5, size index 1 and
                // black.
                ItemFontname.SelectedIndex = 5;
                ItemFontsize.SelectedIndex = 1;
                ItemColor.SelectedColor = Color.Black;
            }
            // Reattached only after every control has been set, so only changes the user makes
            // from here on restyle the caption.
            ItemFontname.SelectedIndexChanged += ItemFontname_SelectedIndexChanged;
            ItemColor.SelectedColorChanged += ItemColor_SelectedColorChanged;
            ItemFontsize.SelectedIndexChanged += ItemFontsize_SelectedIndexChanged;
        }

        /*******PROJECT TREE********/

        private void ProjectEditClick(object sender, EventArgs e)
        {
            Node node = ProjTree.SelectedNode;
            if (node == null)
                return;
            // Starts in-place editing; ProjTree_BeforeCellEdit and ProjTree_AfterCellEditComplete
            // below strip the markup for the edit and put it back afterwards.
            node.BeginEdit();
        }

        private void ProjTree_BeforeCellEdit(object sender, CellEditEventArgs e)
        {
            // The full marked-up caption is kept in proj.Temp, and the editor shows only the plain
            // text.
            proj.Temp = e.Cell.Text;
            e.Cell.Text = Regex.Replace(e.Cell.Text, @"<(.|\n)*?>", string.Empty);
        }

        private void ProjTree_AfterCellEditComplete(object sender, CellEditEventArgs e)
        {
            if (e.Cancel == true)
            {
                // A cancelled edit restores the original caption, tags included.
                e.Cell.Text = proj.Temp;
            }
            else
            {
                // Rebuilds the markup around the new text by re-emitting the old tags and
                // inserting the edited text just before tag number (count / 2) + 1. With
                // "<b><i>Old</i></b>" there are 4 tags, so the text goes before the third and the
                // result is "<b><i>New</i></b>"; with 2 tags it goes before the second.
                MatchCollection matches = Regex.Matches(input: proj.Temp, pattern: @"<(.|\n)*?>", options: RegexOptions.IgnoreCase);
                string output = string.Empty;
                int a = 0;
                if (matches.Count > 0)
                {
                    foreach (object t in matches)
                    {
                        a += 1;
                        if (a == (matches.Count / 2) + 1) output += e.Cell.Text;
                        output += t.ToString();
                    }
                }
                else
                {
                    // A caption without tags simply takes the edited text.
                    output = e.Cell.Text;
                }
                Form frm = ((Root)ProjTree.SelectedNode.Tag).ViewForm;
                // The item's open window, if there is one, gets the plain edited text as its title
                // rather than the marked-up caption.
                if (frm != null) frm.Text = e.Cell.Text;
                
                e.Cell.Text = output;
                Node node = ProjTree.SelectedNode;
                // Persists the node's caption and then the item's own view text, so the tree and
                // the item keep the same styled caption.
                DbProject.UpdateText(proj.ConnectionString, node.Text, ((Root)node.Tag).ProjectId);
                ((Root)node.Tag).NodeFormText = output;
                ((Root)node.Tag).SaveViewText();
            }
        }

        private void ChartEnableAllSeriesClick(object sender, EventArgs e)
        {
            if (ChartListBox.Chart != null)
            {
                // Every series of the listed chart is switched on, and the axis style is then
                // reapplied on the chart's parent view, which is cast to ViewRawChart.
                foreach (Series current in ChartListBox.Chart.Series)
                {
                    current.Active = true;
                }
                ViewRawChart vrc = (ViewRawChart) ChartListBox.Chart.Parent;
                vrc.SetAxisStyle(vrc.CurrentAxisViewType);
            }
        }

        private void ChartDisableAllSeriesClick(object sender, EventArgs e)
        {
            if (ChartListBox.Chart != null)
            {
                foreach (Series current in ChartListBox.Chart.Series)
                {
                    current.Active = false;
                }
                ViewRawChart vrc = (ViewRawChart)ChartListBox.Chart.Parent;
                vrc.SetAxisStyle(vrc.CurrentAxisViewType);
            }
        }

        private void ChartNegateAllSeriesClick(object sender, EventArgs e)
        {
            if (ChartListBox.Chart != null)
            {
                foreach (Series current in ChartListBox.Chart.Series)
                {
                    // Flips each series on its own, so visible series are hidden and hidden ones
                    // are shown.
                    current.Active = !current.Active;
                }
                ViewRawChart vrc = (ViewRawChart)ChartListBox.Chart.Parent;
                vrc.SetAxisStyle(vrc.CurrentAxisViewType);
            }
        }

        private void ChartEditSeriesNameClick(object sender, EventArgs e)
        {
            Series selectedSeries = ChartListBox.SelectedSeries;
            if (selectedSeries != null)
            {
                string text = selectedSeries.ToString();
                // If the dialog returns false, the title stays as it was.
                if (!TextInput.Query(Texts.ChangeSeriesTitle, Texts.NewSeriesTitle, ref text))
                {
                    return;
                }
                selectedSeries.Title = text;
            }
        }

        private void ChartYAxisDialogClick(object sender, EventArgs e)
        {
            if (ChartListBox.SelectedSeries != null)
            {
                // Shows the library's axis editor for the selected series' vertical axis inside a
                // modal 400x300 form titled with the series name.
                Form form =
                    new Form { ShowInTaskbar = false, Width = 400, Height = 300 };
                new AxisEditor(ChartListBox.SelectedSeries.GetVertAxis, form);
                form.Text = "Axis Editor : " + ChartListBox.SelectedSeries.Title;
                form.ShowDialog();
            }
        }

    }
}
