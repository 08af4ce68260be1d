// Stand-in for DevComponents DotNetBar (Controls part) written for this project: ComboTree, a combo
// box whose drop-down is an AdvTree. The box shows the selected node's cells (markup stripped); the
// drop-down lists the nodes in columns; picking a node closes it and raises SelectionChanged.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.Editors;
using Tree = DevComponents.AdvTree.AdvTree;

namespace DevComponents.DotNetBar.Controls
{
    [DefaultEvent("SelectionChanged")]
    public class ComboTree : Control
    {
        private readonly Tree tree;
        private ToolStripDropDown dropDown;
        private ToolStripControlHost host;
        private bool pressed;

        public ComboTree()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint |
                     ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            BackColor = SystemColors.Window;
            TabStop = true;
            tree = new Tree { ExpandWidth = 14, DragDropEnabled = false };
            tree.AfterNodeSelect += TreeAfterNodeSelect;
            tree.NodeClick += TreeNodeClick;
            tree.KeyDown += TreeKeyDown;
        }

        // ------------------------------------------------------------------ content

        /// <summary>The tree shown in the drop-down.</summary>
        [Browsable(false)]
        public Tree AdvTree => tree;

        public NodeCollection Nodes => tree.Nodes;

        public ColumnHeaderCollection Columns => tree.Columns;

        /// <summary>The chosen node; setting it raises SelectionChanged (when it changes).</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Node SelectedNode
        {
            // Control's constructor reads Text before the tree exists
            get => tree?.SelectedNode;
            set => tree.SelectNode(value, eTreeAction.Code);
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectedIndex
        {
            get => tree.SelectedIndex;
            set => tree.SelectedIndex = value;
        }

        /// <summary>Raised after the selected node changed (e.Node is the new node or null).</summary>
        public event AdvTreeNodeEventHandler SelectionChanged;

        // ------------------------------------------------------------------ cosmetic / configuration

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        /// <summary>
        /// In this stub ButtonDropDown.Visible has no effect, because OnPaint always draws the
        /// drop-down button; in DotNetBar, setting it to false hides the button.
        /// </summary>
        public InputButtonSettings ButtonDropDown { get; } = new InputButtonSettings { Visible = true };
        public string LicenseKey { get; set; }
        /// <summary>
        /// Style is only stored here, and painting always uses system colors; DotNetBar draws the
        /// control in the chosen visual style.
        /// </summary>
        public eDotNetBarStyle Style { get; set; } = eDotNetBarStyle.StyleManagerControlled;
        public Color GridLinesColor { get => tree.GridLinesColor; set => tree.GridLinesColor = value; }
        public ElementStyle NodeStyle { get => tree.NodeStyle; set => tree.NodeStyle = value; }
        public ElementStyleCollection Styles => tree.Styles;
        public NodeConnector NodesConnector { get => tree.NodesConnector; set => tree.NodesConnector = value; }
        public string PathSeparator { get => tree.PathSeparator; set => tree.PathSeparator = value; }
        public bool ColumnsVisible { get => tree.ColumnsVisible; set => tree.ColumnsVisible = value; }
        public Size DropDownSize { get; set; } = Size.Empty;
        public int DropDownHeight { get; set; } = 0;
        public string WatermarkText { get; set; } = "";

        /// <summary>True while the drop-down is shown.</summary>
        [Browsable(false)]
        public bool IsPopupOpen
        {
            get => dropDown != null && dropDown.Visible;
            set { if (value) OpenDropDown(); else CloseDropDown(); }
        }

        /// <summary>The selected node's text without markup.</summary>
        public override string Text
        {
            get => SelectedNode == null ? base.Text : DevComponents.DotNetBar.Markup.Strip(SelectedNode.Text);
            set => base.Text = value;
        }

        // ------------------------------------------------------------------ selection plumbing

        private void TreeAfterNodeSelect(object sender, AdvTreeNodeEventArgs e)
        {
            Invalidate();
            SelectionChanged?.Invoke(this, new AdvTreeNodeEventArgs(e.Action, e.Node));
        }

        private void TreeNodeClick(object sender, TreeNodeMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && e.Node != null && (e.Node.Nodes.Count == 0)) CloseDropDown();
        }

        private void TreeKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape || e.KeyCode == Keys.F4 || (e.Alt && e.KeyCode == Keys.Up))
            {
                CloseDropDown();
                e.Handled = true;
            }
        }

        // ------------------------------------------------------------------ drop-down

        public void OpenDropDown()
        {
            if (!Enabled || IsPopupOpen) return;
            if (dropDown == null)
            {
                host = new ItemControlHost(tree) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false, ControlAlign = ContentAlignment.TopLeft };
                dropDown = new ToolStripDropDown { Padding = Padding.Empty, AutoSize = false, DropShadowEnabled = false };
                dropDown.Items.Add(host);
                dropDown.Closed += (s, e) => { pressed = false; Invalidate(); };
            }
            int width = Math.Max(Width, ColumnsWidth() + 24);
            int rowsShown = Math.Max(1, Math.Min(12, tree.VisibleNodes.Length));
            int height = DropDownHeight > 0 ? DropDownHeight
                : (tree.ColumnsVisible && tree.Columns.Count > 0 ? tree.RowHeight + 2 : 0) + rowsShown * tree.RowHeight + 4;
            if (!DropDownSize.IsEmpty) { width = DropDownSize.Width; height = DropDownSize.Height; }
            tree.Font = Font;
            host.Size = new Size(width, height);
            tree.Size = host.Size;
            dropDown.Size = new Size(width + 2, height + 2);
            pressed = true;
            Invalidate();
            dropDown.Show(this, new Point(0, Height));
            if (tree.SelectedNode != null) tree.SelectedNode.EnsureVisible();
            tree.Focus();
        }

        public void CloseDropDown()
        {
            if (dropDown != null && dropDown.Visible) dropDown.Close();
        }

        private int ColumnsWidth()
        {
            int w = 0;
            foreach (DevComponents.AdvTree.ColumnHeader c in tree.Columns)
                if (c.Visible) w += c.Width.Absolute > 0 ? c.Width.Absolute : 120;
            return w;
        }

        private Rectangle ButtonRect => new Rectangle(Width - 18, 1, 17, Math.Max(0, Height - 2));

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left) return;
            if (CanFocus) Focus();
            if (IsPopupOpen) CloseDropDown();
            else OpenDropDown();
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled) return;
            if (e.KeyCode == Keys.F4 || (e.Alt && e.KeyCode == Keys.Down))
            {
                OpenDropDown();
                e.Handled = true;
                return;
            }
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
            {
                var rows = tree.VisibleNodes;
                if (rows.Length == 0) return;
                int i = Array.IndexOf(rows, SelectedNode);
                i = e.KeyCode == Keys.Down ? Math.Min(rows.Length - 1, i + 1) : Math.Max(0, i - 1);
                tree.SelectNode(rows[i], eTreeAction.Keyboard);
                e.Handled = true;
            }
        }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }
        protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }
        protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); Invalidate(); }

        // ------------------------------------------------------------------ painting

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            g.Clear(Enabled ? BackColor : SystemColors.Control);
            var node = SelectedNode;
            var textArea = new Rectangle(3, 0, Math.Max(0, Width - 24), Height);
            Color fore = Enabled ? ForeColor : SystemColors.GrayText;
            if (Focused && !IsPopupOpen)
            {
                using (var b = new SolidBrush(SystemColors.Highlight)) g.FillRectangle(b, new Rectangle(2, 2, textArea.Width, Height - 4));
                fore = SystemColors.HighlightText;
            }
            if (node != null)
            {
                int x = textArea.X;
                for (int i = 0; i < node.Cells.Count; i++)
                {
                    int w;
                    if (i < tree.Columns.Count && tree.Columns[i].Width.Absolute > 0) w = tree.Columns[i].Width.Absolute;
                    else w = textArea.Right - x;
                    if (i == 0) w -= 3;
                    var r = Rectangle.Intersect(new Rectangle(x, 0, Math.Max(0, w - 4), Height), textArea);
                    if (r.Width > 0)
                    {
                        if (i == 0 && node.Image != null)
                        {
                            try { g.DrawImage(node.Image, new Rectangle(r.X, (Height - 16) / 2, 16, 16)); } catch (Exception) { }
                            r = new Rectangle(r.X + 19, r.Y, Math.Max(0, r.Width - 19), r.Height);
                        }
                        TreeMarkup.Draw(g, node.Cells[i].Text, Font, fore, r, Focused && !IsPopupOpen);
                    }
                    x += w;
                    if (x >= textArea.Right) break;
                }
            }
            else if (!string.IsNullOrEmpty(WatermarkText))
            {
                TextRenderer.DrawText(g, WatermarkText, Font, textArea, SystemColors.GrayText,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis);
            }
            // drop-down button
            var buttonRect = ButtonRect;
            if (buttonRect.Width > 0 && buttonRect.Height > 0)
                ControlPaint.DrawComboButton(g, buttonRect, !Enabled ? ButtonState.Inactive : pressed ? ButtonState.Pushed : ButtonState.Normal);
            ControlPaint.DrawBorder(g, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            base.OnPaint(e);
        }

        protected override Size DefaultSize => new Size(150, 23);

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                dropDown?.Dispose();
                if (host == null) tree.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
