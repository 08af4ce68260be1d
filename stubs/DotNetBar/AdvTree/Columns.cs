// Stand-in for DevComponents DotNetBar (AdvTree part) written for this project: column headers,
// column widths, the style collection and the node connector. Written only from the callers' needs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using DevComponents.DotNetBar;

namespace DevComponents.AdvTree
{
    /// <summary>Width of a column. <see cref="Absolute"/> is in pixels (0 = size to content).</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ColumnWidth
    {
        private int absolute;
        private int relative;
        internal Action Changed;

        public int Absolute
        {
            get => absolute;
            set { if (value < 0) value = 0; if (absolute == value) return; absolute = value; Changed?.Invoke(); }
        }

        /// <summary>Width in percent of the tree's width (used when Absolute is 0).</summary>
        public int Relative
        {
            get => relative;
            set { relative = value; Changed?.Invoke(); }
        }

        public bool AutoSize { get; set; }
    }

    /// <summary>A column of the tree.</summary>
    [ToolboxItem(false), DesignTimeVisible(false)]
    public class ColumnHeader : Component
    {
        private string text = "";
        private bool visible = true;
        internal ColumnHeaderCollection Owner;

        public ColumnHeader()
        {
            Width = new ColumnWidth();
            Width.Changed = () => Owner?.RaiseChanged();
        }

        public ColumnHeader(string text) : this() { this.text = text ?? ""; }

        public ColumnWidth Width { get; }
        public string Name { get; set; } = "";
        public object Tag { get; set; }

        public string Text
        {
            get => text;
            set { text = value ?? ""; Owner?.RaiseChanged(); }
        }

        public bool Visible
        {
            get => visible;
            set { visible = value; Owner?.RaiseChanged(); }
        }

        public bool Editable { get; set; } = true;
        public bool ShowToolTips { get; set; } = true;
        public eSortDirection SortDirection { get; set; }
        public string StyleMouseOver { get; set; } = "";
        public string StyleMouseDown { get; set; } = "";
        public Image Image { get; set; }
        public int Index => Owner == null ? -1 : Owner.IndexOf(this);

        public override string ToString() => Markup.Strip(Text);
    }

    /// <summary>The columns of a tree.</summary>
    public class ColumnHeaderCollection : IEnumerable<ColumnHeader>, IEnumerable
    {
        private readonly List<ColumnHeader> list = new List<ColumnHeader>();
        internal Action ChangedHandler;

        public int Count => list.Count;
        public ColumnHeader this[int index] => list[index];

        public ColumnHeader this[string name]
        {
            get
            {
                foreach (var c in list) if (c.Name == name) return c;
                return null;
            }
        }

        public int Add(ColumnHeader column)
        {
            Insert(list.Count, column);
            return list.Count - 1;
        }

        public void AddRange(ColumnHeader[] columns)
        {
            if (columns == null) return;
            foreach (var c in columns) if (c != null) Add(c);
        }

        public void Insert(int index, ColumnHeader column)
        {
            if (column == null) throw new ArgumentNullException(nameof(column));
            // A header may sit in two trees at once (designers share them), so it stays in the other.
            list.Remove(column);
            if (index < 0) index = 0;
            if (index > list.Count) index = list.Count;
            list.Insert(index, column);
            column.Owner = this;
            RaiseChanged();
        }

        public void Remove(ColumnHeader column)
        {
            if (column == null || !list.Remove(column)) return;
            column.Owner = null;
            RaiseChanged();
        }

        public void RemoveAt(int index) => Remove(list[index]);

        public void Clear()
        {
            foreach (var c in list) c.Owner = null;
            list.Clear();
            RaiseChanged();
        }

        public bool Contains(ColumnHeader column) => list.Contains(column);
        public int IndexOf(ColumnHeader column) => list.IndexOf(column);
        public IEnumerator<ColumnHeader> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();

        internal void RaiseChanged() => ChangedHandler?.Invoke();
    }

    /// <summary>Named styles of a tree (kept as values).</summary>
    public class ElementStyleCollection : Collection<ElementStyle>
    {
        public ElementStyle this[string name]
        {
            get
            {
                foreach (var s in this) if (s != null && s.Name == name) return s;
                return null;
            }
        }

        public void AddRange(ElementStyle[] styles)
        {
            if (styles == null) return;
            foreach (var s in styles) Add(s);
        }
    }

    /// <summary>Look of the lines that connect nodes (cosmetic).</summary>
    [ToolboxItem(false), DesignTimeVisible(false)]
    public class NodeConnector : Component
    {
        public NodeConnector() { }
        public Color LineColor { get; set; } = SystemColors.ControlText;
        public int LineWidth { get; set; } = 1;
        public DashStyle DashStyle { get; set; } = DashStyle.Dot;
        public eNodeConnectorType ConnectorType { get; set; } = eNodeConnectorType.Line;
    }

    public enum eNodeConnectorType { Line, Curve }
}
