// Stand-in for DevComponents DotNetBar (AdvTree part) written for this project: the tree control.
// It draws its nodes itself (text without markup tags but with bold/colour, image, expand button,
// node check box and the hosted item of further cells, e.g. a clickable CheckBoxItem), selects,
// expands, scrolls, edits in place and moves nodes by mouse drag, raising the events the callers use.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.AdvTree
{
    [ToolboxItem(true), DefaultEvent("AfterNodeSelect")]
    public class AdvTree : Control, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }

        // ------------------------------------------------------------------ fields

        private readonly List<Node> rows = new List<Node>();
        private bool layoutDirty = true;
        private int updateCount;
        private Node selectedNode;
        private readonly VScrollBar vScroll;
        private readonly ToolTip toolTip = new ToolTip();
        private string currentTip;
        private int expandWidth = 14;
        private int indent = 16;
        private bool columnsVisible = true;
        private string pathSeparator = "\\";
        private bool refreshQueued;
        private bool scrollShown;
        private bool inScrollUpdate;

        // mouse / drag state
        private Node mouseDownNode;
        private Point mouseDownPoint;
        private bool mouseDownOnPart;
        private Node dragNode;
        private bool dragging;
        private Node dropParent;
        private int dropInsert = -1;
        private bool dropAllowed;

        // in-place editing
        private TextBox editBox;
        private Cell editCell;

        public AdvTree()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint |
                     ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.StandardClick |
                     ControlStyles.StandardDoubleClick, true);
            BackColor = SystemColors.Window;
            TabStop = true;
            Nodes = new NodeCollection(this);
            Columns = new ColumnHeaderCollection { ChangedHandler = () => RequestRefresh(true) };
            vScroll = new VScrollBar { Dock = DockStyle.Right, Visible = false, TabStop = false };
            vScroll.ValueChanged += (s, e) => { CancelHoverTip(); Invalidate(); };
            Controls.Add(vScroll);
        }

        // ------------------------------------------------------------------ content

        /// <summary>Top-level nodes.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public NodeCollection Nodes { get; }

        /// <summary>Columns; the main cell goes into Columns[0], Cells[i] into Columns[i].</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ColumnHeaderCollection Columns { get; }

        /// <summary>Named styles (kept as values).</summary>
        public ElementStyleCollection Styles { get; } = new ElementStyleCollection();

        /// <summary>Separator used by <see cref="Node.FullPath"/>.</summary>
        public string PathSeparator
        {
            get => pathSeparator;
            set => pathSeparator = value ?? "";
        }

        /// <summary>The vertical scroll bar while it is shown, otherwise null.</summary>
        [Browsable(false)]
        public ScrollBar VScrollBar => scrollShown ? vScroll : null;

        // ------------------------------------------------------------------ cosmetic / configuration

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        /// <summary>
        /// NodeStyle and NodesConnector, like BackgroundStyle above, are only stored and never
        /// read: nodes are drawn with system colours and without connector lines. The library's
        /// control draws node backgrounds from these styles and draws the connector lines between
        /// parent and child nodes.
        /// </summary>
        public ElementStyle NodeStyle { get; set; }
        public NodeConnector NodesConnector { get; set; }
        /// <summary>
        /// LicenseKey is kept but nothing in this stub reads it, while the library checks its
        /// license key.
        /// </summary>
        public string LicenseKey { get; set; }
        /// <summary>
        /// AllowUserToResizeColumns is stored but PaintHeader and the mouse handlers never use it.
        /// Column widths here come only from each column's Width, whereas the library lets the user
        /// drag column edges in the header.
        /// </summary>
        public bool AllowUserToResizeColumns { get; set; } = true;
        /// <summary>
        /// AllowExternalDrop, MultiNodeDragCountVisible, MultiNodeDragDropAllowed and
        /// DragDropNodeCopyEnabled are only stored. Dragging here always moves a single node within
        /// this tree, and nothing is dropped in from outside or copied. The library's control also
        /// handles drops from other sources, multi-node drags and copying.
        /// </summary>
        public bool AllowExternalDrop { get; set; } = true;
        public bool MultiNodeDragCountVisible { get; set; } = true;
        public bool MultiNodeDragDropAllowed { get; set; } = true;
        /// <summary>
        /// TouchEnabled is stored and never read, so touch input gets no handling beyond what
        /// Windows Forms turns into mouse events.
        /// </summary>
        public bool TouchEnabled { get; set; }
        public bool DragDropNodeCopyEnabled { get; set; } = true;
        /// <summary>
        /// MultiSelect is stored but never read: selectedNode holds a single node and every
        /// SelectNode call replaces it. The library's control keeps several selected nodes when
        /// this is true.
        /// </summary>
        public bool MultiSelect { get; set; }
        /// <summary>
        /// GridLinesColor is never read, so no grid lines are drawn between rows or columns, unlike
        /// the library's control.
        /// </summary>
        public Color GridLinesColor { get; set; } = Color.Empty;
        /// <summary>
        /// ImageList is stored but never read. Node and cell images are drawn only from their Image
        /// properties, so the library's selection of images by index from this list does not happen
        /// here.
        /// </summary>
        public ImageList ImageList { get; set; }
        /// <summary>
        /// AutoScroll is never read: a vertical scroll bar appears whenever the rows outnumber
        /// VisibleRowCapacity, and there is no horizontal scrolling at all. Content wider than
        /// ContentWidth is therefore never reachable, while the library's control also scrolls
        /// sideways.
        /// </summary>
        public bool AutoScroll { get; set; } = true;
        /// <summary>
        /// AntiAlias is never read and the Graphics smoothing settings are left as they come from
        /// the paint event.
        /// </summary>
        public bool AntiAlias { get; set; } = true;
        public bool DoubleClickTogglesNode { get; set; } = true;
        public bool ExpandButtonVisible { get; set; } = true;
        public bool FullRowSelect { get; set; } = true;

        /// <summary>Width kept for the expand button (0 hides it, as for flat lists).</summary>
        public int ExpandWidth
        {
            get => expandWidth;
            set { expandWidth = Math.Max(0, value); RequestRefresh(true); }
        }

        /// <summary>Indentation per level, in pixels.</summary>
        public int Indent
        {
            get => indent;
            set { indent = Math.Max(0, value); RequestRefresh(true); }
        }

        /// <summary>Whether the column header row is shown (when there are columns).</summary>
        public bool ColumnsVisible
        {
            get => columnsVisible;
            set { columnsVisible = value; RequestRefresh(true); }
        }

        /// <summary>When true (default) the user can drag nodes to another parent.</summary>
        public bool DragDropEnabled { get; set; } = true;

        // ------------------------------------------------------------------ events

        public event AdvTreeNodeCancelEventHandler BeforeExpand;
        public event AdvTreeNodeEventHandler AfterExpand;
        public event AdvTreeNodeEventHandler AfterCollapse;
        public event AdvTreeNodeCancelEventHandler BeforeNodeSelect;
        public event AdvTreeNodeEventHandler AfterNodeSelect;
        public event EventHandler SelectionChanged;
        public event TreeNodeMouseEventHandler NodeClick;
        public event CellEditEventHandler BeforeCellEdit;
        public event CellEditEventHandler CellEditEnding;
        public event CellEditEventHandler AfterCellEdit;
        public event CellEditEventHandler AfterCellEditComplete;
        public event AdvTreeNodeCancelEventHandler BeforeNodeDragStart;
        public event TreeDragFeedbackEventHander NodeDragFeedback;
        public event TreeDragDropEventHandler BeforeNodeDrop;
        public event TreeDragDropEventHandler AfterNodeDrop;

        internal void RaiseBeforeExpand(AdvTreeNodeCancelEventArgs e) => BeforeExpand?.Invoke(this, e);
        internal void RaiseAfterExpand(AdvTreeNodeEventArgs e) => AfterExpand?.Invoke(this, e);
        internal void RaiseAfterCollapse(AdvTreeNodeEventArgs e) => AfterCollapse?.Invoke(this, e);

        // ------------------------------------------------------------------ selection

        /// <summary>The selected node; setting it selects through <see cref="SelectNode"/> (events fire).</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Node SelectedNode
        {
            get => selectedNode;
            set => SelectNode(value, eTreeAction.Code);
        }

        /// <summary>Index of the selected node among the shown rows; setting it selects that row.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectedIndex
        {
            get
            {
                EnsureLayout();
                return selectedNode == null ? -1 : rows.IndexOf(selectedNode);
            }
            set
            {
                EnsureLayout();
                SelectNode(value >= 0 && value < rows.Count ? rows[value] : null, eTreeAction.Code);
            }
        }

        /// <summary>
        /// Selects <paramref name="node"/>: BeforeNodeSelect (may cancel), then the node's ancestors
        /// expand, then AfterNodeSelect and SelectionChanged fire.
        /// </summary>
        public void SelectNode(Node node, eTreeAction action)
        {
            if (node == selectedNode) return;
            if (node != null && node.TreeControl != this) return;
            var before = new AdvTreeNodeCancelEventArgs(action, node);
            BeforeNodeSelect?.Invoke(this, before);
            if (before.Cancel) return;
            if (editCell != null && (node == null || editCell.Parent != node)) EndCellEdit(false, action);
            selectedNode = node;
            if (node != null)
            {
                for (var p = node.Parent; p != null; p = p.Parent)
                    if (!p.Expanded) p.Expand(action);
                ScrollIntoView(node);
            }
            Invalidate();
            AfterNodeSelect?.Invoke(this, new AdvTreeNodeEventArgs(action, node));
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Called when a node left the tree: clears the selection, edit and drag that involve it.</summary>
        internal void OnNodeDetached(Node node)
        {
            if (editCell != null && editCell.Parent != null && node.IsParentOf(editCell.Parent)) HideEditor();
            if (dragNode != null && node.IsParentOf(dragNode)) CancelDrag();
            if (mouseDownNode != null && node.IsParentOf(mouseDownNode)) mouseDownNode = null;
            if (selectedNode != null && node.IsParentOf(selectedNode))
            {
                selectedNode = null;
                AfterNodeSelect?.Invoke(this, new AdvTreeNodeEventArgs(eTreeAction.Code, null));
                SelectionChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        // ------------------------------------------------------------------ update / layout

        public void BeginUpdate() => updateCount++;

        public void EndUpdate() => EndUpdate(true);

        public void EndUpdate(bool performLayoutAndRefresh)
        {
            if (updateCount > 0) updateCount--;
            if (updateCount == 0 && performLayoutAndRefresh) RequestRefresh(true);
        }

        public override void Refresh()
        {
            if (InvokeRequired) { BeginInvoke((MethodInvoker)Refresh); return; }
            layoutDirty = true;
            EnsureLayout();
            base.Refresh();
        }

        /// <summary>Schedules a repaint (and a new row list when <paramref name="structure"/>); safe from any thread.</summary>
        internal void RequestRefresh(bool structure)
        {
            if (structure) layoutDirty = true;
            if (updateCount > 0 || !IsHandleCreated || IsDisposed) return;
            if (InvokeRequired)
            {
                if (refreshQueued) return;
                refreshQueued = true;
                try
                {
                    BeginInvoke((MethodInvoker)(() =>
                    {
                        refreshQueued = false;
                        EnsureLayout();
                        Invalidate();
                    }));
                }
                catch (InvalidOperationException) { refreshQueued = false; }
                return;
            }
            if (structure) EnsureLayout();
            Invalidate();
        }

        /// <summary>Height of one row.</summary>
        [Browsable(false)]
        public int RowHeight => Math.Max(Font.Height + 6, 20);

        private int HeaderHeight => columnsVisible && Columns.Count > 0 ? RowHeight + 2 : 0;

        private int VisibleRowCapacity => Math.Max(1, (ClientSize.Height - HeaderHeight) / RowHeight);

        private int TopIndex => scrollShown ? vScroll.Value : 0;

        private void EnsureLayout()
        {
            if (!layoutDirty) return;
            layoutDirty = false;
            rows.Clear();
            AddRows(Nodes);
            UpdateScrollBar();
        }

        private void AddRows(NodeCollection nodes)
        {
            foreach (Node n in nodes)
            {
                if (!n.Visible) continue;
                rows.Add(n);
                if (n.Expanded && n.Nodes.Count > 0) AddRows(n.Nodes);
            }
        }

        private void UpdateScrollBar()
        {
            if (InvokeRequired) return;
            int cap = VisibleRowCapacity;
            bool need = rows.Count > cap;
            if (need)
            {
                vScroll.Minimum = 0;
                vScroll.LargeChange = cap;
                vScroll.SmallChange = 1;
                vScroll.Maximum = rows.Count - 1;
                int maxValue = Math.Max(0, rows.Count - cap);
                if (vScroll.Value > maxValue) vScroll.Value = maxValue;
            }
            else if (vScroll.Value != 0) vScroll.Value = 0;
            if (scrollShown != need)
            {
                scrollShown = need;
                vScroll.Visible = need;
                // A shown scroll bar narrows the client area; callers size columns on Resize.
                if (!inScrollUpdate)
                {
                    inScrollUpdate = true;
                    try { OnResize(EventArgs.Empty); }
                    finally { inScrollUpdate = false; }
                }
            }
        }

        protected override void OnResize(EventArgs e)
        {
            layoutDirty = true;
            if (editCell != null) PlaceEditor();
            base.OnResize(e);
            EnsureLayout();
            Invalidate();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            layoutDirty = true;
            base.OnFontChanged(e);
            Invalidate();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            layoutDirty = true;
            EnsureLayout();
        }

        /// <summary>Scrolls so that <paramref name="node"/>'s row is shown.</summary>
        internal void ScrollIntoView(Node node)
        {
            if (InvokeRequired) return;
            EnsureLayout();
            int i = rows.IndexOf(node);
            if (i < 0 || !scrollShown) return;
            int cap = VisibleRowCapacity;
            int top = vScroll.Value;
            int maxValue = Math.Max(0, rows.Count - cap);
            if (i < top) vScroll.Value = Math.Min(i, maxValue);
            else if (i >= top + cap) vScroll.Value = Math.Min(i - cap + 1, maxValue);
        }

        // ------------------------------------------------------------------ geometry

        private int ContentWidth => ClientSize.Width - (scrollShown ? vScroll.Width : 0);

        /// <summary>Left and width of column <paramref name="i"/> (or of the area after the last column).</summary>
        private bool ColumnSpan(int i, out int left, out int width)
        {
            left = 0;
            width = 0;
            int visibleIndex = 0;
            foreach (ColumnHeader c in Columns)
            {
                if (!c.Visible) continue;
                int w = ColumnPixelWidth(c);
                if (visibleIndex == i) { width = w; return true; }
                left += w;
                visibleIndex++;
            }
            return false;
        }

        private int ColumnPixelWidth(ColumnHeader c)
        {
            if (c.Width.Absolute > 0) return c.Width.Absolute;
            if (c.Width.Relative > 0) return ContentWidth * c.Width.Relative / 100;
            return 120;
        }

        private int RowTop(int rowIndex) => HeaderHeight + (rowIndex - TopIndex) * RowHeight;

        private enum Part { None, Row, Expand, CheckBox, Text, Cell, HostedItem }

        private sealed class NodeLayout
        {
            public Rectangle Row;
            public Rectangle Expand;
            public Rectangle CheckBox;
            public Rectangle Image;
            public Rectangle Text;
            public Rectangle[] Cells;
        }

        private NodeLayout LayoutNode(Graphics g, Node node, int rowIndex)
        {
            var l = new NodeLayout();
            int h = RowHeight;
            int top = RowTop(rowIndex);
            l.Row = new Rectangle(0, top, ContentWidth, h);
            int x = 2 + node.Level * indent;
            if (expandWidth > 0)
            {
                l.Expand = new Rectangle(x, top, expandWidth, h);
                x += expandWidth + 2;
            }
            if (node.CheckBoxVisible)
            {
                l.CheckBox = new Rectangle(x, top + (h - 13) / 2, 13, 13);
                x += 17;
            }
            if (node.Image != null)
            {
                l.Image = new Rectangle(x, top + (h - 16) / 2, 16, 16);
                x += 19;
            }
            bool hasCols = ColumnSpan(0, out int c0Left, out int c0Width);
            int col0Right = hasCols ? c0Left + c0Width : ContentWidth;
            int textWidth = TreeMarkup.Measure(g, node.Text, Font) + 4;
            if (!hasCols && node.Cells.Count > 1) col0Right = Math.Min(ContentWidth, x + textWidth);
            l.Text = new Rectangle(x, top, Math.Max(0, Math.Min(textWidth, col0Right - x)), h);
            l.Cells = new Rectangle[node.Cells.Count];
            l.Cells[0] = new Rectangle(x, top, Math.Max(0, col0Right - x), h);
            int next = col0Right + 6;
            for (int i = 1; i < node.Cells.Count; i++)
            {
                var cell = node.Cells[i];
                if (ColumnSpan(i, out int cl, out int cw))
                {
                    l.Cells[i] = new Rectangle(cl, top, cw, h);
                    next = cl + cw + 6;
                }
                else
                {
                    int w = cell.HostedItem is CheckBoxItem ? 18 : TreeMarkup.Measure(g, cell.Text, Font) + 6;
                    l.Cells[i] = new Rectangle(next, top, w, h);
                    next += w + 6;
                }
            }
            return l;
        }

        private Node HitTest(int x, int y, out Part part, out int cellIndex)
        {
            part = Part.None;
            cellIndex = -1;
            EnsureLayout();
            if (y < HeaderHeight || x >= ContentWidth) return null;
            int i = TopIndex + (y - HeaderHeight) / RowHeight;
            if (y - HeaderHeight < 0 || i < 0 || i >= rows.Count) return null;
            var node = rows[i];
            using (var g = CreateGraphics())
            {
                var l = LayoutNode(g, node, i);
                part = Part.Row;
                if (!l.Expand.IsEmpty && node.Nodes.Count > 0 && l.Expand.Contains(x, y)) { part = Part.Expand; return node; }
                if (!l.CheckBox.IsEmpty && Rectangle.Inflate(l.CheckBox, 2, 2).Contains(x, y)) { part = Part.CheckBox; return node; }
                for (int c = 1; c < l.Cells.Length; c++)
                {
                    if (!l.Cells[c].Contains(x, y)) continue;
                    cellIndex = c;
                    var item = node.Cells[c].HostedItem;
                    part = item != null && item.Visible ? Part.HostedItem : Part.Cell;
                    return node;
                }
                if (l.Text.Contains(x, y) || (!l.Image.IsEmpty && l.Image.Contains(x, y))) { part = Part.Text; cellIndex = 0; }
            }
            return node;
        }

        /// <summary>The node whose row contains client coordinate <paramref name="y"/>, or null.</summary>
        public Node GetNodeAt(int y)
        {
            EnsureLayout();
            if (y < HeaderHeight) return null;
            int i = TopIndex + (y - HeaderHeight) / RowHeight;
            return i >= 0 && i < rows.Count ? rows[i] : null;
        }

        /// <summary>The node at client point (<paramref name="x"/>, <paramref name="y"/>), or null.</summary>
        public Node GetNodeAt(int x, int y)
        {
            if (x < 0 || x >= ContentWidth) return null;
            return GetNodeAt(y);
        }

        internal Rectangle GetNodeBounds(Node node)
        {
            EnsureLayout();
            int i = rows.IndexOf(node);
            if (i < 0) return Rectangle.Empty;
            return new Rectangle(0, RowTop(i), ContentWidth, RowHeight);
        }

        /// <summary>Shown rows in order (expanded nodes' children included).</summary>
        [Browsable(false)]
        public Node[] VisibleNodes
        {
            get
            {
                EnsureLayout();
                return rows.ToArray();
            }
        }

        // ------------------------------------------------------------------ painting

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            g.Clear(Enabled ? BackColor : SystemColors.Control);
            int h = RowHeight;
            try
            {
                EnsureLayout();
                int cap = VisibleRowCapacity + 1;
                int first = TopIndex;
                for (int i = first; i < rows.Count && i < first + cap; i++)
                    PaintNode(g, rows[i], i);
            }
            catch (InvalidOperationException)
            {
                // The nodes were changed by another thread while the rows were collected: draw again.
                layoutDirty = true;
                BeginInvoke((MethodInvoker)Invalidate);
            }
            catch (ArgumentOutOfRangeException)
            {
                layoutDirty = true;
                BeginInvoke((MethodInvoker)Invalidate);
            }
            if (HeaderHeight > 0) PaintHeader(g);
            if (dragging && dropAllowed && dropParent != null)
            {
                int ti = rows.IndexOf(dropParent);
                if (ti >= 0)
                {
                    var r = new Rectangle(1, RowTop(ti), ContentWidth - 3, h - 1);
                    using (var pen = new Pen(SystemColors.Highlight, 2)) g.DrawRectangle(pen, r);
                }
            }
            ControlPaint.DrawBorder(g, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            base.OnPaint(e);
        }

        private void PaintHeader(Graphics g)
        {
            int hh = HeaderHeight;
            var r = new Rectangle(0, 0, ContentWidth, hh);
            using (var b = new SolidBrush(SystemColors.Control)) g.FillRectangle(b, r);
            int i = 0;
            foreach (ColumnHeader c in Columns)
            {
                if (!c.Visible) continue;
                if (ColumnSpan(i, out int left, out int width))
                {
                    var cr = new Rectangle(left, 0, width, hh);
                    TreeMarkup.Draw(g, c.Text, Font, SystemColors.ControlText, Rectangle.Inflate(cr, -4, 0), false);
                    g.DrawLine(SystemPens.ControlDark, cr.Right - 1, 2, cr.Right - 1, hh - 3);
                }
                i++;
            }
            g.DrawLine(SystemPens.ControlDark, 0, hh - 1, r.Right, hh - 1);
        }

        private void PaintNode(Graphics g, Node node, int rowIndex)
        {
            var l = LayoutNode(g, node, rowIndex);
            bool selected = node == selectedNode;
            Color fore = node.Enabled && Enabled ? ForeColor : SystemColors.GrayText;
            if (node.Style != null && !node.Style.TextColor.IsEmpty && node.Enabled) fore = node.Style.TextColor;
            bool forceColor = false;
            if (selected)
            {
                var sel = new Rectangle(l.Text.X - 2, l.Row.Y + 1, Math.Max(0, l.Row.Right - l.Text.X + 1), l.Row.Height - 2);
                Color back = Focused || (editCell != null) ? SystemColors.Highlight : SystemColors.ControlDark;
                using (var b = new SolidBrush(back)) g.FillRectangle(b, sel);
                fore = SystemColors.HighlightText;
                forceColor = true;
            }
            if (dragging && node == dragNode)
                using (var pen = new Pen(SystemColors.GrayText) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dot })
                    g.DrawRectangle(pen, l.Text.X - 2, l.Row.Y + 1, l.Text.Width + 2, l.Row.Height - 3);

            // expand button
            if (!l.Expand.IsEmpty && node.Nodes.Count > 0 && ExpandButtonVisible)
            {
                int s = 9;
                var b = new Rectangle(l.Expand.X + (l.Expand.Width - s) / 2, l.Expand.Y + (l.Expand.Height - s) / 2, s - 1, s - 1);
                g.FillRectangle(SystemBrushes.Window, b);
                g.DrawRectangle(SystemPens.ControlDark, b);
                int cy = b.Y + b.Height / 2, cx = b.X + b.Width / 2;
                g.DrawLine(SystemPens.ControlText, b.X + 2, cy, b.Right - 2, cy);
                if (!node.Expanded) g.DrawLine(SystemPens.ControlText, cx, b.Y + 2, cx, b.Bottom - 2);
            }

            // node check box
            if (!l.CheckBox.IsEmpty)
            {
                var st = node.CheckState == CheckState.Checked ? ButtonState.Checked :
                         node.CheckState == CheckState.Indeterminate ? ButtonState.Checked | ButtonState.Inactive : ButtonState.Normal;
                if (!node.Enabled) st |= ButtonState.Inactive;
                ControlPaint.DrawCheckBox(g, l.CheckBox, st | ButtonState.Flat);
            }

            // image
            if (!l.Image.IsEmpty)
            {
                var img = node.Expanded && node.ImageExpanded != null ? node.ImageExpanded : node.Image;
                DrawImage(g, img, l.Image, node.Enabled);
            }

            // main text
            TreeMarkup.Draw(g, editCell == node.Cells[0] ? "" : node.Text, Font, fore, l.Cells[0], forceColor);

            // further cells
            for (int i = 1; i < node.Cells.Count; i++)
            {
                var cell = node.Cells[i];
                var r = l.Cells[i];
                if (r.Width <= 0 || !cell.Visible) continue;
                var item = cell.HostedItem;
                if (item != null)
                {
                    if (item.Visible) PaintHostedItem(g, item, r, selected);
                    continue;
                }
                if (cell.Image != null)
                {
                    DrawImage(g, cell.Image, new Rectangle(r.X + 1, r.Y + (r.Height - 16) / 2, 16, 16), node.Enabled);
                    r = new Rectangle(r.X + 19, r.Y, Math.Max(0, r.Width - 19), r.Height);
                }
                if (editCell == cell) continue;
                TreeMarkup.Draw(g, cell.Text, Font, fore, Rectangle.Inflate(r, -2, 0), forceColor);
            }
        }

        private void PaintHostedItem(Graphics g, BaseItem item, Rectangle r, bool selected)
        {
            if (item is CheckBoxItem cb)
            {
                var box = new Rectangle(r.X + (r.Width - 13) / 2, r.Y + (r.Height - 13) / 2, 13, 13);
                var st = cb.Checked ? ButtonState.Checked : ButtonState.Normal;
                if (!cb.Enabled) st |= ButtonState.Inactive;
                g.FillRectangle(cb.Enabled ? SystemBrushes.Window : SystemBrushes.Control, box);
                ControlPaint.DrawCheckBox(g, box, st | ButtonState.Flat);
                return;
            }
            if (item is ButtonItem bi && bi.Image != null)
            {
                DrawImage(g, bi.Image, new Rectangle(r.X + (r.Width - 16) / 2, r.Y + (r.Height - 16) / 2, 16, 16), item.Enabled);
                return;
            }
            TreeMarkup.Draw(g, item.Text, Font, selected ? SystemColors.HighlightText : item.Enabled ? ForeColor : SystemColors.GrayText,
                Rectangle.Inflate(r, -2, 0), selected);
        }

        private static void DrawImage(Graphics g, Image img, Rectangle r, bool enabled)
        {
            if (img == null) return;
            try
            {
                if (enabled) g.DrawImage(img, r);
                else
                    using (var bmp = new Bitmap(img, r.Size))
                        ControlPaint.DrawImageDisabled(g, bmp, r.X, r.Y, Color.Transparent);
            }
            catch (Exception) { /* an unusable image is not drawn */ }
        }

        // ------------------------------------------------------------------ mouse

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (!Focused && CanFocus) Focus();
            if (editCell != null && !editBox.Bounds.Contains(e.Location)) EndCellEdit(false, eTreeAction.Mouse);
            mouseDownNode = null;
            mouseDownOnPart = false;
            var node = HitTest(e.X, e.Y, out Part part, out int cellIndex);
            if (node != null)
            {
                if (e.Button == MouseButtons.Left)
                {
                    switch (part)
                    {
                        case Part.Expand:
                            mouseDownOnPart = true;
                            node.Toggle(eTreeAction.Mouse);
                            break;
                        case Part.CheckBox:
                            mouseDownOnPart = true;
                            if (node.Enabled) node.SetChecked(!node.Checked, eTreeAction.Mouse);
                            break;
                        case Part.HostedItem:
                            var item = node.Cells[cellIndex].HostedItem;
                            if (item is CheckBoxItem cb)
                            {
                                mouseDownOnPart = true;
                                if (cb.Enabled && node.Enabled) cb.RaiseClick();
                            }
                            else if (item != null && item.Enabled && node.Enabled)
                            {
                                mouseDownOnPart = true;
                                item.RaiseClick();
                            }
                            break;
                    }
                }
                if (!mouseDownOnPart && (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right))
                {
                    if (node.Enabled && node.Selectable) SelectNode(node, eTreeAction.Mouse);
                    mouseDownNode = node;
                    mouseDownPoint = e.Location;
                }
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (dragging)
            {
                UpdateDragFeedback(e.Location);
            }
            else if (mouseDownNode != null && e.Button == MouseButtons.Left && DragDropEnabled)
            {
                var ds = SystemInformation.DragSize;
                if (Math.Abs(e.X - mouseDownPoint.X) > ds.Width / 2 + 2 || Math.Abs(e.Y - mouseDownPoint.Y) > ds.Height / 2 + 2)
                    TryStartDrag(mouseDownNode, e.Location);
            }
            else
            {
                UpdateHoverTip(e.X, e.Y);
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (dragging)
            {
                FinishDrag(e.Location);
            }
            else if (mouseDownNode != null)
            {
                var node = HitTest(e.X, e.Y, out _, out _);
                var down = mouseDownNode;
                mouseDownNode = null;
                if (node == down)
                {
                    NodeClick?.Invoke(this, new TreeNodeMouseEventArgs(node, e.Button, e.Clicks, e.Delta, e.X, e.Y));
                }
            }
            mouseDownNode = null;
            dragNode = null;
            base.OnMouseUp(e);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            var node = HitTest(e.X, e.Y, out Part part, out _);
            if (node != null && part != Part.Expand && part != Part.CheckBox && part != Part.HostedItem)
            {
                if (e.Button == MouseButtons.Left && DoubleClickTogglesNode && node.Nodes.Count > 0 && node.TreeControl == this)
                    node.Toggle(eTreeAction.Mouse);
            }
            base.OnMouseDoubleClick(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (scrollShown)
            {
                int lines = Math.Max(1, SystemInformation.MouseWheelScrollLines) * (e.Delta > 0 ? -1 : 1);
                int max = Math.Max(0, rows.Count - VisibleRowCapacity);
                vScroll.Value = Math.Max(0, Math.Min(max, vScroll.Value + lines));
            }
            base.OnMouseWheel(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            CancelHoverTip();
            base.OnMouseLeave(e);
        }

        private void UpdateHoverTip(int x, int y)
        {
            var node = HitTest(x, y, out Part part, out int cellIndex);
            string tip = null;
            if (node != null)
            {
                if (part == Part.HostedItem && cellIndex > 0) tip = node.Cells[cellIndex].HostedItem?.Tooltip;
                else if (cellIndex > 0 && !string.IsNullOrEmpty(node.Cells[cellIndex].Tooltip)) tip = node.Cells[cellIndex].Tooltip;
                if (string.IsNullOrEmpty(tip)) tip = node.Tooltip;
            }
            tip = string.IsNullOrEmpty(tip) ? null : TreeMarkup.Plain(tip);
            if (tip == currentTip) return;
            currentTip = tip;
            try { toolTip.SetToolTip(this, tip); } catch (Exception) { }
        }

        private void CancelHoverTip()
        {
            if (currentTip == null) return;
            currentTip = null;
            try { toolTip.SetToolTip(this, null); } catch (Exception) { }
        }

        // ------------------------------------------------------------------ drag & drop of nodes

        private void TryStartDrag(Node node, Point p)
        {
            mouseDownNode = null;
            if (node == null || !node.DragDropEnabled || node.TreeControl != this) return;
            var e = new AdvTreeNodeCancelEventArgs(eTreeAction.Mouse, node);
            BeforeNodeDragStart?.Invoke(this, e);
            if (e.Cancel) return;
            dragNode = node;
            dragging = true;
            Capture = true;
            UpdateDragFeedback(p);
        }

        /// <summary>Asks NodeDragFeedback where the dragged node may go for the pointer at <paramref name="p"/>.</summary>
        private void UpdateDragFeedback(Point p)
        {
            if (dragNode == null) return;
            // scroll when the pointer is near the top or bottom edge
            if (scrollShown)
            {
                if (p.Y < HeaderHeight + 6 && vScroll.Value > 0) vScroll.Value--;
                else if (p.Y > ClientSize.Height - 6 && vScroll.Value < Math.Max(0, rows.Count - VisibleRowCapacity)) vScroll.Value++;
            }
            var target = GetNodeAt(p.X, p.Y);
            var fe = new TreeDragFeedbackEventArgs(dragNode, target, -1, DragDropEffects.Move) { AllowDrop = target != null };
            NodeDragFeedback?.Invoke(this, fe);
            dropParent = fe.ParentNode;
            dropInsert = fe.InsertPosition;
            dropAllowed = fe.AllowDrop && IsValidDropParent(dropParent);
            Cursor = dropAllowed ? Cursors.Hand : Cursors.No;
            Invalidate();
        }

        private bool IsValidDropParent(Node parent)
        {
            if (dragNode == null) return false;
            if (parent == null) return true; // top level
            if (parent.TreeControl != this) return false;
            return !dragNode.IsParentOf(parent);
        }

        private void FinishDrag(Point p)
        {
            UpdateDragFeedback(p);
            var node = dragNode;
            var parent = dropParent;
            int insert = dropInsert;
            bool allowed = dropAllowed;
            EndDragState();
            if (!allowed || node == null || node.TreeControl != this) return;
            var oldParent = node.Parent;
            var targetCollection = parent != null ? parent.Nodes : Nodes;
            if (insert < 0 || insert > targetCollection.Count) insert = targetCollection.Count;
            var before = new TreeDragDropEventArgs(eTreeAction.Mouse, node, oldParent, parent, insert);
            BeforeNodeDrop?.Invoke(this, before);
            if (before.Cancel) return;
            parent = before.NewParentNode;
            targetCollection = parent != null ? parent.Nodes : Nodes;
            insert = before.InsertPosition;
            if (insert < 0 || insert > targetCollection.Count) insert = targetCollection.Count;
            bool wasSelected = node == selectedNode;
            BeginUpdate();
            try
            {
                targetCollection.Insert(insert, node);
            }
            finally
            {
                EndUpdate();
            }
            parent?.Expand(eTreeAction.Mouse);
            if (wasSelected || selectedNode == null) SelectNode(node, eTreeAction.Mouse);
            AfterNodeDrop?.Invoke(this, new TreeDragDropEventArgs(eTreeAction.Mouse, node, oldParent, parent, node.Index));
        }

        private void EndDragState()
        {
            dragging = false;
            dragNode = null;
            dropParent = null;
            dropInsert = -1;
            dropAllowed = false;
            Capture = false;
            Cursor = Cursors.Default;
            Invalidate();
        }

        private void CancelDrag()
        {
            if (dragging) EndDragState();
            dragNode = null;
        }

        protected override void OnMouseCaptureChanged(EventArgs e)
        {
            if (dragging && !Capture) EndDragState();
            base.OnMouseCaptureChanged(e);
        }

        // ------------------------------------------------------------------ keyboard

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.PageUp:
                case Keys.PageDown:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled) return;
            if (dragging && e.KeyCode == Keys.Escape) { EndDragState(); e.Handled = true; return; }
            EnsureLayout();
            int i = selectedNode == null ? -1 : rows.IndexOf(selectedNode);
            switch (e.KeyCode)
            {
                case Keys.Down: MoveSelection(i < 0 ? 0 : i + 1, 1); e.Handled = true; break;
                case Keys.Up: MoveSelection(i < 0 ? 0 : i - 1, -1); e.Handled = true; break;
                case Keys.Home: MoveSelection(0, 1); e.Handled = true; break;
                case Keys.End: MoveSelection(rows.Count - 1, -1); e.Handled = true; break;
                case Keys.PageDown: MoveSelection(Math.Min(rows.Count - 1, i + VisibleRowCapacity), -1); e.Handled = true; break;
                case Keys.PageUp: MoveSelection(Math.Max(0, i - VisibleRowCapacity), 1); e.Handled = true; break;
                case Keys.Right:
                    if (selectedNode != null)
                    {
                        if (selectedNode.Nodes.Count > 0 && !selectedNode.Expanded) selectedNode.Expand(eTreeAction.Keyboard);
                        else if (selectedNode.Expanded && selectedNode.Nodes.Count > 0) MoveSelection(i + 1, 1);
                    }
                    e.Handled = true;
                    break;
                case Keys.Left:
                    if (selectedNode != null)
                    {
                        if (selectedNode.Expanded && selectedNode.Nodes.Count > 0) selectedNode.Collapse(eTreeAction.Keyboard);
                        else if (selectedNode.Parent != null) SelectNode(selectedNode.Parent, eTreeAction.Keyboard);
                    }
                    e.Handled = true;
                    break;
                case Keys.Space:
                    if (selectedNode != null)
                    {
                        if (selectedNode.CheckBoxVisible) selectedNode.SetChecked(!selectedNode.Checked, eTreeAction.Keyboard);
                        else
                            for (int c = 1; c < selectedNode.Cells.Count; c++)
                                if (selectedNode.Cells[c].HostedItem is CheckBoxItem cb && cb.Enabled) { cb.SetChecked(!cb.Checked, eEventSource.Keyboard); break; }
                    }
                    e.Handled = true;
                    break;
            }
        }

        private void MoveSelection(int index, int direction)
        {
            if (rows.Count == 0) return;
            index = Math.Max(0, Math.Min(rows.Count - 1, index));
            while (index >= 0 && index < rows.Count)
            {
                var n = rows[index];
                if (n.Enabled && n.Selectable) { SelectNode(n, eTreeAction.Keyboard); return; }
                index += direction;
            }
        }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }
        protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }
        protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); Invalidate(); }

        // ------------------------------------------------------------------ in-place editing

        /// <summary>The cell being edited, or null.</summary>
        [Browsable(false)]
        public Cell EditedCell => editCell;

        /// <summary>
        /// Starts editing <paramref name="cell"/>: BeforeCellEdit fires (its handler may change
        /// e.Cell.Text or cancel), then an edit box with the cell's text is shown over the cell.
        /// </summary>
        internal void BeginCellEdit(Cell cell, eTreeAction action)
        {
            if (cell?.Parent == null || cell.Parent.TreeControl != this) return;
            if (editCell != null) EndCellEdit(false, action);
            cell.Parent.EnsureVisible();
            var e = new CellEditEventArgs(cell, action, cell.Text);
            BeforeCellEdit?.Invoke(this, e);
            if (e.Cancel) return;
            if (editBox == null)
            {
                editBox = new TextBox { BorderStyle = BorderStyle.FixedSingle, Visible = false };
                editBox.KeyDown += EditBoxKeyDown;
                editBox.LostFocus += EditBoxLostFocus;
                Controls.Add(editBox);
            }
            editCell = cell;
            editBox.Font = Font;
            editBox.Text = cell.Text;
            PlaceEditor();
            editBox.Visible = true;
            editBox.BringToFront();
            editBox.Focus();
            editBox.SelectAll();
            Invalidate();
        }

        private void PlaceEditor()
        {
            if (editCell == null || editBox == null) return;
            EnsureLayout();
            int i = rows.IndexOf(editCell.Parent);
            if (i < 0) return;
            using (var g = CreateGraphics())
            {
                var l = LayoutNode(g, editCell.Parent, i);
                int ci = editCell.Parent.Cells.IndexOf(editCell);
                var r = ci >= 0 && ci < l.Cells.Length ? l.Cells[ci] : l.Cells[0];
                int width = Math.Max(80, Math.Min(ContentWidth - r.X - 2, r.Width));
                editBox.SetBounds(r.X, r.Y + Math.Max(0, (r.Height - editBox.PreferredHeight) / 2), Math.Max(20, width), editBox.PreferredHeight);
            }
        }

        private void EditBoxKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                EndCellEdit(false, eTreeAction.Keyboard);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                EndCellEdit(true, eTreeAction.Keyboard);
            }
        }

        private void EditBoxLostFocus(object sender, EventArgs e)
        {
            if (editCell != null) EndCellEdit(false, eTreeAction.Mouse, true);
        }

        /// <summary>Ends the current in-place edit (no-op when none is running).</summary>
        internal void EndCellEdit(bool cancel, eTreeAction action) => EndCellEdit(cancel, action, false);

        private void EndCellEdit(bool cancel, eTreeAction action, bool lostFocus)
        {
            var cell = editCell;
            if (cell == null) return;
            string typed = editBox.Text;
            bool hadFocus = editBox.Focused;
            HideEditor();
            if (!cancel)
            {
                var ending = new CellEditEventArgs(cell, action, typed) { IsEditorLostFocus = lostFocus };
                CellEditEnding?.Invoke(this, ending);
                if (ending.Cancel) cancel = true;
                else
                {
                    var after = new CellEditEventArgs(cell, action, ending.NewText) { IsEditorLostFocus = lostFocus };
                    AfterCellEdit?.Invoke(this, after);
                    if (after.Cancel) cancel = true;
                    else cell.Text = after.NewText;
                }
            }
            var done = new CellEditEventArgs(cell, action, cell.Text) { Cancel = cancel, IsEditorLostFocus = lostFocus };
            AfterCellEditComplete?.Invoke(this, done);
            if (hadFocus && CanFocus) Focus();
            Invalidate();
        }

        private void HideEditor()
        {
            editCell = null;
            if (editBox != null && editBox.Visible) editBox.Visible = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
