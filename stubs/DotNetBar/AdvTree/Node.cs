// Stand-in for DevComponents DotNetBar (AdvTree part) written for this project: tree nodes, their
// cells and the node/cell collections. Written only from what the project's code needs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.AdvTree
{
    /// <summary>
    /// One node of an <see cref="AdvTree"/>. A new node already owns its main cell (Cells[0]) and
    /// <see cref="Text"/> is that cell's text. Further cells are shown in the following columns.
    /// </summary>
    [ToolboxItem(false), DesignTimeVisible(false)]
    public class Node : Component
    {
        private bool expanded;
        private CheckState checkState = CheckState.Unchecked;
        private bool checkBoxVisible;
        private bool visible = true;
        private bool enabled = true;
        private Image image;
        internal NodeCollection ParentCollection;

        public Node()
        {
            Cells = new CellCollection(this);
            Nodes = new NodeCollection(this);
            Cells.Add(new Cell());
        }

        public Node(string text) : this() { Text = text; }

        // ------------------------------------------------------------------ structure

        /// <summary>Cells of the node; Cells[0] is the main cell holding <see cref="Text"/>.</summary>
        public CellCollection Cells { get; }

        /// <summary>Child nodes.</summary>
        public NodeCollection Nodes { get; }

        /// <summary>Parent node, or null for a top-level node (or a node not in any tree).</summary>
        [Browsable(false)]
        public Node Parent => ParentCollection?.OwnerNode;

        /// <summary>The tree that shows this node, or null.</summary>
        [Browsable(false)]
        public AdvTree TreeControl
        {
            get
            {
                Node n = this;
                while (n.Parent != null) n = n.Parent;
                return n.ParentCollection?.OwnerTree;
            }
        }

        /// <summary>Position in the parent's (or the tree's) Nodes, -1 when detached.</summary>
        [Browsable(false)]
        public int Index => ParentCollection == null ? -1 : ParentCollection.IndexOf(this);

        /// <summary>Depth: 0 for top-level nodes.</summary>
        [Browsable(false)]
        public int Level
        {
            get
            {
                int l = 0;
                for (var p = Parent; p != null; p = p.Parent) l++;
                return l;
            }
        }

        [Browsable(false)]
        public bool HasChildNodes => Nodes.Count > 0;

        /// <summary>Texts of the node and its ancestors joined by the tree's PathSeparator.</summary>
        [Browsable(false)]
        public string FullPath
        {
            get
            {
                var tree = TreeControl;
                string sep = tree != null ? tree.PathSeparator : "\\";
                var parts = new List<string>();
                for (Node n = this; n != null; n = n.Parent) parts.Insert(0, n.Text ?? "");
                return string.Join(sep ?? "", parts);
            }
        }

        /// <summary>True when this node is <paramref name="node"/> or one of its ancestors.</summary>
        public bool IsParentOf(Node node)
        {
            for (var n = node; n != null; n = n.Parent)
                if (n == this) return true;
            return false;
        }

        // ------------------------------------------------------------------ content

        /// <summary>The main cell's text (may contain DotNetBar markup; it is shown without tags).</summary>
        public string Text
        {
            get => Cells[0].Text;
            set => Cells[0].Text = value;
        }

        public string Name { get; set; } = "";
        public object Tag { get; set; }
        public string Tooltip { get; set; } = "";

        /// <summary>Image shown before the text.</summary>
        public Image Image
        {
            get => image;
            set { image = value; Changed(); }
        }

        public Image ImageExpanded { get; set; }

        /// <summary>A control shown for the node; kept as a value.</summary>
        public Control HostedControl { get; set; }

        // ------------------------------------------------------------------ state

        public bool Expanded
        {
            get => expanded;
            set
            {
                if (value) Expand(eTreeAction.Code);
                else Collapse(eTreeAction.Code);
            }
        }

        public bool Visible
        {
            get => visible;
            set { if (visible == value) return; visible = value; StructureChanged(); }
        }

        public bool Enabled
        {
            get => enabled;
            set { if (enabled == value) return; enabled = value; Changed(); }
        }

        public bool Selectable { get; set; } = true;
        public bool Editable { get; set; } = true;
        public bool DragDropEnabled { get; set; } = true;
        public bool FullRowBackground { get; set; }

        // check box of the node itself (main cell)
        public bool CheckBoxVisible
        {
            get => checkBoxVisible;
            set { checkBoxVisible = value; Changed(); }
        }

        public bool Checked
        {
            get => checkState != CheckState.Unchecked;
            set => SetChecked(value ? CheckState.Checked : CheckState.Unchecked, eTreeAction.Code);
        }

        public CheckState CheckState
        {
            get => checkState;
            set => SetChecked(value, eTreeAction.Code);
        }

        public void SetChecked(bool check, eTreeAction action) =>
            SetChecked(check ? CheckState.Checked : CheckState.Unchecked, action);

        public void SetChecked(CheckState state, eTreeAction action)
        {
            if (checkState == state) return;
            checkState = state;
            Changed();
        }

        // ------------------------------------------------------------------ styles (cosmetic)

        public ElementStyle Style { get; set; }
        public ElementStyle StyleMouseOver { get; set; }

        // ------------------------------------------------------------------ actions

        /// <summary>Expands the node; BeforeExpand fires first (synchronously) and may cancel.</summary>
        public void Expand() => Expand(eTreeAction.Code);

        public void Expand(eTreeAction action)
        {
            if (expanded) return;
            var tree = TreeControl;
            if (tree != null)
            {
                var e = new AdvTreeNodeCancelEventArgs(action, this);
                tree.RaiseBeforeExpand(e);
                if (e.Cancel) return;
            }
            expanded = true;
            StructureChanged();
            tree?.RaiseAfterExpand(new AdvTreeNodeEventArgs(action, this));
        }

        public void Collapse(eTreeAction action)
        {
            if (!expanded) return;
            var tree = TreeControl;
            expanded = false;
            StructureChanged();
            tree?.RaiseAfterCollapse(new AdvTreeNodeEventArgs(action, this));
        }

        public void Toggle(eTreeAction action)
        {
            if (expanded) Collapse(action);
            else Expand(action);
        }

        public void Remove(eTreeAction action) => ParentCollection?.Remove(this);

        /// <summary>Expands the ancestors and scrolls the node into view.</summary>
        public void EnsureVisible()
        {
            for (var p = Parent; p != null; p = p.Parent)
                if (!p.Expanded) p.Expand(eTreeAction.Code);
            TreeControl?.ScrollIntoView(this);
        }

        /// <summary>Starts in-place editing of the main cell (BeforeCellEdit fires first).</summary>
        public void BeginEdit() => BeginEdit(0);

        public void BeginEdit(int cellIndex)
        {
            var tree = TreeControl;
            if (tree == null || cellIndex < 0 || cellIndex >= Cells.Count) return;
            tree.BeginCellEdit(Cells[cellIndex], eTreeAction.Code);
        }

        /// <summary>Ends an in-place edit of one of this node's cells; <paramref name="cancelChanges"/> discards the typed text.</summary>
        public void EndEdit(bool cancelChanges)
        {
            var tree = TreeControl;
            if (tree == null || tree.EditedCell == null || tree.EditedCell.Parent != this) return;
            tree.EndCellEdit(cancelChanges, eTreeAction.Code);
        }

        /// <summary>Bounds of the node's row in the tree's client coordinates (empty when not shown).</summary>
        [Browsable(false)]
        public Rectangle Bounds => TreeControl?.GetNodeBounds(this) ?? Rectangle.Empty;

        /// <summary>A copy of the node and its cells (not the children).</summary>
        public Node Copy()
        {
            var n = new Node(Text)
            {
                Name = Name, Tag = Tag, Image = Image, Tooltip = Tooltip, Style = Style,
                CheckBoxVisible = CheckBoxVisible, Editable = Editable, DragDropEnabled = DragDropEnabled
            };
            for (int i = 1; i < Cells.Count; i++)
                n.Cells.Add(new Cell(Cells[i].Text) { Name = Cells[i].Name, Tag = Cells[i].Tag });
            return n;
        }

        public override string ToString() => Markup.Strip(Text);

        // ------------------------------------------------------------------ change notification

        /// <summary>Repaint only.</summary>
        internal void Changed() => TreeControl?.RequestRefresh(false);

        /// <summary>The set of shown rows changed.</summary>
        internal void StructureChanged() => TreeControl?.RequestRefresh(true);
    }

    /// <summary>Child nodes of a node, or the top-level nodes of a tree.</summary>
    public class NodeCollection : IList<Node>, IList
    {
        private readonly List<Node> list = new List<Node>();
        internal readonly Node OwnerNode;
        internal readonly AdvTree OwnerTree;

        public NodeCollection() { }
        internal NodeCollection(Node owner) { OwnerNode = owner; }
        internal NodeCollection(AdvTree owner) { OwnerTree = owner; }

        /// <summary>The node owning the collection (null for the tree's top level).</summary>
        public Node ParentNode => OwnerNode;

        /// <summary>The tree the collection belongs to (directly or through its nodes).</summary>
        public AdvTree TreeControl => OwnerTree ?? OwnerNode?.TreeControl;

        public int Count => list.Count;

        public Node this[int index]
        {
            get => list[index];
            set
            {
                var old = list[index];
                if (old == value) return;
                RemoveAt(index);
                Insert(index, value);
            }
        }

        /// <summary>Returns every node with the given Name (searching the whole subtree when <paramref name="searchAllChildren"/>).</summary>
        public Node[] Find(string name, bool searchAllChildren)
        {
            var result = new List<Node>();
            FindInto(this, name, searchAllChildren, result);
            return result.ToArray();
        }

        private static void FindInto(NodeCollection c, string name, bool deep, List<Node> result)
        {
            foreach (var n in c.list)
            {
                if (n.Name == name) result.Add(n);
                if (deep) FindInto(n.Nodes, name, true, result);
            }
        }

        public int Add(Node node)
        {
            Insert(list.Count, node);
            return list.Count - 1;
        }

        public void AddRange(Node[] nodes)
        {
            if (nodes == null) return;
            var tree = TreeControl;
            tree?.BeginUpdate();
            try { foreach (var n in nodes) if (n != null) Add(n); }
            finally { tree?.EndUpdate(); }
        }

        public void Insert(int index, Node node)
        {
            if (node == null) throw new ArgumentNullException(nameof(node));
            if (OwnerNode != null && node.IsParentOf(OwnerNode))
                throw new ArgumentException("A node cannot be added below itself.", nameof(node));
            // A node lives in one collection only: moving it detaches it first.
            if (node.ParentCollection != null)
            {
                var from = node.ParentCollection;
                if (from == this)
                {
                    int old = list.IndexOf(node);
                    if (old >= 0 && old < index) index--;
                }
                // Moving within the same tree keeps the node's selection.
                var tree = TreeControl;
                int at = from.IndexOf(node);
                if (at >= 0) from.RemoveAt(at, tree == null || from.TreeControl != tree);
                else node.ParentCollection = null;
            }
            if (index < 0) index = 0;
            if (index > list.Count) index = list.Count;
            list.Insert(index, node);
            node.ParentCollection = this;
            Changed();
        }

        public void Remove(Node node)
        {
            if (node == null) return;
            int i = list.IndexOf(node);
            if (i >= 0) RemoveAt(i);
        }

        public void RemoveAt(int index) => RemoveAt(index, true);

        internal void RemoveAt(int index, bool notifyDetached)
        {
            var node = list[index];
            var tree = TreeControl;
            list.RemoveAt(index);
            node.ParentCollection = null;
            if (tree != null)
            {
                if (notifyDetached) tree.OnNodeDetached(node);
                tree.RequestRefresh(true);
            }
        }

        public void Clear()
        {
            if (list.Count == 0) return;
            var tree = TreeControl;
            var old = list.ToArray();
            list.Clear();
            foreach (var n in old) n.ParentCollection = null;
            if (tree != null)
            {
                foreach (var n in old) tree.OnNodeDetached(n);
                tree.RequestRefresh(true);
            }
        }

        public bool Contains(Node node) => list.Contains(node);
        public int IndexOf(Node node) => list.IndexOf(node);
        public Node[] ToArray() => list.ToArray();
        public void CopyTo(Node[] array, int arrayIndex) => list.CopyTo(array, arrayIndex);

        /// <summary>Sorts the nodes by their plain text.</summary>
        public void Sort()
        {
            list.Sort((a, b) => string.Compare(Markup.Strip(a.Text), Markup.Strip(b.Text), StringComparison.CurrentCultureIgnoreCase));
            Changed();
        }

        public IEnumerator<Node> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();

        private void Changed() => TreeControl?.RequestRefresh(true);

        // explicit interface plumbing
        bool ICollection<Node>.IsReadOnly => false;
        void ICollection<Node>.Add(Node item) => Add(item);
        bool ICollection<Node>.Remove(Node item)
        {
            int i = list.IndexOf(item);
            if (i < 0) return false;
            RemoveAt(i);
            return true;
        }
        int IList.Add(object value) => Add((Node)value);
        bool IList.Contains(object value) => value is Node n && Contains(n);
        int IList.IndexOf(object value) => value is Node n ? IndexOf(n) : -1;
        void IList.Insert(int index, object value) => Insert(index, (Node)value);
        void IList.Remove(object value) { if (value is Node n) Remove(n); }
        object IList.this[int index] { get => this[index]; set => this[index] = (Node)value; }
        bool IList.IsReadOnly => false;
        bool IList.IsFixedSize => false;
        void ICollection.CopyTo(Array array, int index) => ((ICollection)list).CopyTo(array, index);
        bool ICollection.IsSynchronized => false;
        object ICollection.SyncRoot => this;
    }

    /// <summary>A cell of a node. Cells[0] is the node's main cell; others are shown in later columns.</summary>
    [ToolboxItem(false), DesignTimeVisible(false)]
    public class Cell : Component
    {
        private string text = "";
        private BaseItem hostedItem;
        private CheckState checkState = CheckState.Unchecked;

        public Cell() { }
        public Cell(string text) { this.text = text ?? ""; }

        /// <summary>The node that owns the cell.</summary>
        [Browsable(false)]
        public Node Parent { get; internal set; }

        public string Text
        {
            get => text;
            set
            {
                value = value ?? "";
                if (text == value) return;
                text = value;
                Parent?.Changed();
            }
        }

        public string Name { get; set; } = "";
        public object Tag { get; set; }
        public string Tooltip { get; set; } = "";
        public bool Editable { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public bool WordWrap { get; set; }
        public CellImages Images { get; } = new CellImages();
        public Image Image { get => Images.Image; set { Images.Image = value; Parent?.Changed(); } }
        public bool CheckBoxVisible { get; set; }
        public bool Checked { get => checkState != CheckState.Unchecked; set { checkState = value ? CheckState.Checked : CheckState.Unchecked; Parent?.Changed(); } }
        public CheckState CheckState { get => checkState; set { checkState = value; Parent?.Changed(); } }

        public ElementStyle StyleNormal { get; set; }
        public ElementStyle StyleMouseOver { get; set; }

        /// <summary>A control shown in the cell; kept as a value.</summary>
        public Control HostedControl { get; set; }

        /// <summary>
        /// An item shown in the cell. A <see cref="CheckBoxItem"/> is drawn as a check box that the
        /// user can click; clicking toggles the item's Checked (its CheckedChanged fires with the item
        /// as sender).
        /// </summary>
        public BaseItem HostedItem
        {
            get => hostedItem;
            set
            {
                if (hostedItem == value) return;
                if (hostedItem != null) Unhook(hostedItem);
                hostedItem = value;
                if (hostedItem != null) Hook(hostedItem);
                Parent?.Changed();
            }
        }

        private void Hook(BaseItem item)
        {
            item.TextChanged += ItemChanged;
            item.EnabledChanged += ItemChanged;
            item.VisibleChanged += ItemChanged;
            if (item is CheckBoxItem cb) cb.CheckedChanged += ItemCheckedChanged;
        }

        private void Unhook(BaseItem item)
        {
            item.TextChanged -= ItemChanged;
            item.EnabledChanged -= ItemChanged;
            item.VisibleChanged -= ItemChanged;
            if (item is CheckBoxItem cb) cb.CheckedChanged -= ItemCheckedChanged;
        }

        private void ItemChanged(object sender, EventArgs e) => Parent?.Changed();
        private void ItemCheckedChanged(object sender, CheckBoxChangeEventArgs e) => Parent?.Changed();

        public override string ToString() => Markup.Strip(Text);
    }

    /// <summary>Images of a cell.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class CellImages
    {
        public Image Image { get; set; }
    }

    /// <summary>The cells of a node.</summary>
    public class CellCollection : IEnumerable<Cell>, IEnumerable
    {
        private readonly List<Cell> list = new List<Cell>();
        private readonly Node owner;

        internal CellCollection(Node owner) { this.owner = owner; }

        public int Count => list.Count;
        public Cell this[int index] => list[index];

        public Cell this[string name]
        {
            get
            {
                foreach (var c in list) if (c.Name == name) return c;
                return null;
            }
        }

        public int Add(Cell cell)
        {
            Insert(list.Count, cell);
            return list.Count - 1;
        }

        public void AddRange(Cell[] cells)
        {
            if (cells == null) return;
            foreach (var c in cells) if (c != null) Add(c);
        }

        public void Insert(int index, Cell cell)
        {
            if (cell == null) throw new ArgumentNullException(nameof(cell));
            if (cell.Parent != null && cell.Parent != owner) cell.Parent.Cells.Remove(cell);
            if (list.Contains(cell)) list.Remove(cell);
            if (index < 0) index = 0;
            if (index > list.Count) index = list.Count;
            list.Insert(index, cell);
            cell.Parent = owner;
            owner.Changed();
        }

        public void Remove(Cell cell)
        {
            if (cell == null || list.IndexOf(cell) <= 0) return; // the main cell stays
            list.Remove(cell);
            cell.Parent = null;
            owner.Changed();
        }

        public void RemoveAt(int index) => Remove(list[index]);

        public void Clear()
        {
            // The main cell is kept: a node always has Cells[0].
            for (int i = list.Count - 1; i >= 1; i--) { list[i].Parent = null; list.RemoveAt(i); }
            owner.Changed();
        }

        public bool Contains(Cell cell) => list.Contains(cell);
        public int IndexOf(Cell cell) => list.IndexOf(cell);
        public IEnumerator<Cell> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
    }
}
