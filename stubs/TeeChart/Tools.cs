// Stand-in for the Steema TeeChart library, written for this project from the callers' needs only.
// Namespace Steema.TeeChart.Tools: cursors, drawn lines and annotations.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;

namespace Steema.TeeChart.Tools
{
    public enum CursorToolStyles { Horizontal, Vertical, Both, Scope, ScopeOnly }
    public enum SnapStyle { All, Horizontal, Vertical }

    public delegate void CursorChangeEventHandler(object sender, CursorChangeEventArgs e);

    public class CursorChangeEventArgs : EventArgs
    {
        /// <summary>
        /// The x and y pixel arguments are dropped in this stub, so handlers get only the values,
        /// series and index, unlike TeeChart, whose cursor change arguments also carry the pixel
        /// position.
        /// </summary>
        public CursorChangeEventArgs(int x, int y, double xValue, double yValue, Series series, int valueIndex)
        {
            XValue = xValue; YValue = yValue; Series = series; ValueIndex = valueIndex;
        }
        public double XValue { get; }
        public double YValue { get; }
        public Series Series { get; }
        public int ValueIndex { get; }
    }

    /// <summary>Base of all tools. Setting <see cref="Chart"/> adds the tool to that chart.</summary>
    public class Tool : IDisposable
    {
        internal TChart owner;
        private bool active = true;

        public Tool() { }
        public Tool(Chart c) { Chart = c; }

        public object Tag { get; set; }

        public bool Active
        {
            get => active;
            set { active = value; owner?.RequestRepaint(); }
        }

        [Browsable(false)]
        public Chart Chart
        {
            get => owner?.Chart;
            set
            {
                TChart target = value?.Parent;
                if (target == owner) return;
                owner?.Tools.Remove(this);
                target?.Tools.Add(this);
            }
        }

        public virtual string Description => GetType().Name;

        internal virtual void Draw(Graphics g, TChart chart) { }
        internal virtual bool MouseDown(MouseEventArgs e) => false;
        internal virtual bool MouseMove(MouseEventArgs e) => false;
        internal virtual bool MouseUp(MouseEventArgs e) => false;

        /// <summary>Removes the tool from its chart.</summary>
        public void Dispose()
        {
            owner?.Tools.Remove(this);
            GC.SuppressFinalize(this);
        }

        public override string ToString() => Description;
    }

    /// <summary>The tools of a chart.</summary>
    public class ToolsCollection : IEnumerable<Tool>
    {
        private readonly List<Tool> list = new List<Tool>();
        private readonly TChart chart;

        internal ToolsCollection(TChart chart) { this.chart = chart; }

        public int Count => list.Count;
        public Tool this[int index] => list[index];

        public Tool Add(Tool tool)
        {
            if (tool == null || list.Contains(tool)) return tool;
            if (tool.owner != null && tool.owner != chart) tool.owner.Tools.Remove(tool);
            tool.owner = chart;
            list.Add(tool);
            chart.RequestRepaint();
            return tool;
        }

        public void Remove(Tool tool)
        {
            if (tool == null || !list.Remove(tool)) return;
            if (tool.owner == chart) tool.owner = null;
            chart.RequestRepaint();
        }

        public IEnumerator<Tool> GetEnumerator() => ((IEnumerable<Tool>)list.ToArray()).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>A vertical and/or horizontal cursor line the user can drag or that follows the mouse.</summary>
    public class CursorTool : Tool
    {
        private double xValue, yValue;
        private bool dragging;

        public CursorTool() { }
        public CursorTool(Chart c) : base(c) { }

        public ChartPen Pen { get; set; } = new ChartPen(Color.Black);
        public CursorToolStyles Style { get; set; } = CursorToolStyles.Both;
        public SnapStyle SnapStyle { get; set; } = SnapStyle.All;
        public bool Snap { get; set; }
        public bool FollowMouse { get; set; }
        public Series Series { get; set; }
        public Cursor OriginalCursor { get; set; }
        public int VertSize { get; set; } = 20;
        public int HorizSize { get; set; } = 20;
        public override string Description => "Cursor";

        /// <summary>Horizontal position in axis values; setting it moves the cursor and raises Change.</summary>
        public double XValue
        {
            get => xValue;
            set { xValue = value; Moved(-1); }
        }

        /// <summary>Vertical position in axis values; setting it moves the cursor and raises Change.</summary>
        public double YValue
        {
            get => yValue;
            set { yValue = value; Moved(-1); }
        }

        public event CursorChangeEventHandler Change;

        private Axis HAxis => Series?.GetHorizAxis ?? owner?.Axes.Bottom;
        private Axis VAxis => Series?.GetVertAxis ?? owner?.Axes.Left;

        private void Moved(int index)
        {
            if (owner == null) return;
            owner.RequestRepaint();
            if (!Active) return;
            Axis h = HAxis, v = VAxis;
            int px = h?.CalcPosValue(xValue) ?? 0, py = v?.CalcPosValue(yValue) ?? 0;
            Change?.Invoke(this, new CursorChangeEventArgs(px, py, xValue, yValue, Series, index));
        }

        private bool HasVertical => Style == CursorToolStyles.Vertical || Style == CursorToolStyles.Both || Style == CursorToolStyles.Scope;
        private bool HasHorizontal => Style == CursorToolStyles.Horizontal || Style == CursorToolStyles.Both || Style == CursorToolStyles.Scope;
        private bool HasScope => Style == CursorToolStyles.Scope || Style == CursorToolStyles.ScopeOnly;

        /// <summary>Nearest point index of the snap series to a value pair, or -1.</summary>
        private int SnapIndex(double x, double y)
        {
            Series s = Series;
            if (s == null || s.Count == 0) return -1;
            Axis h = s.GetHorizAxis, v = s.GetVertAxis;
            int best = -1;
            double bestD = double.MaxValue;
            int px = h.CalcPosValue(x), py = v.CalcPosValue(y);
            double[] xs = s.XValues.Value, ys = s.YValues.Value;
            int n = s.Count;
            if (SnapStyle != SnapStyle.Horizontal && s.XValues.Order == ValueListOrder.Ascending)
            {
                int lo = 0, hi = n;
                while (lo < hi) { int mid = (lo + hi) / 2; if (xs[mid] < x) lo = mid + 1; else hi = mid; }
                for (int i = Math.Max(0, lo - 1); i <= Math.Min(n - 1, lo); i++)
                {
                    double d = Math.Abs(xs[i] - x);
                    if (d < bestD) { bestD = d; best = i; }
                }
                return best;
            }
            for (int i = 0; i < n; i++)
            {
                double d;
                if (SnapStyle == SnapStyle.Horizontal) d = Math.Abs(v.CalcPosValueD(ys[i]) - py);
                else if (SnapStyle == SnapStyle.Vertical) d = Math.Abs(h.CalcPosValueD(xs[i]) - px);
                else
                {
                    double dx = h.CalcPosValueD(xs[i]) - px, dy = v.CalcPosValueD(ys[i]) - py;
                    d = dx * dx + dy * dy;
                }
                if (d < bestD) { bestD = d; best = i; }
            }
            return best;
        }

        private void MoveToMouse(int mx, int my)
        {
            Axis h = HAxis, v = VAxis;
            if (h == null || v == null) return;
            double nx = xValue, ny = yValue;
            if (HasVertical || HasScope || Style == CursorToolStyles.Both) nx = h.CalcPosPoint(mx);
            if (HasHorizontal || HasScope || Style == CursorToolStyles.Vertical) ny = v.CalcPosPoint(my);
            int index = -1;
            if (Snap)
            {
                index = SnapIndex(nx, ny);
                if (index >= 0)
                {
                    nx = Series.XValues[index];
                    ny = Series.YValues[index];
                }
            }
            xValue = nx;
            yValue = ny;
            Moved(index);
        }

        private bool Near(int mx, int my)
        {
            Axis h = HAxis, v = VAxis;
            if (h == null || v == null) return false;
            int px = h.CalcPosValue(xValue), py = v.CalcPosValue(yValue);
            if (HasScope && Math.Abs(mx - px) <= HorizSize / 2 + 3 && Math.Abs(my - py) <= VertSize / 2 + 3) return true;
            if (HasVertical && Math.Abs(mx - px) <= 3) return true;
            if (HasHorizontal && Math.Abs(my - py) <= 3) return true;
            return false;
        }

        internal bool IsNear(int x, int y) => Active && Near(x, y);

        internal override bool MouseDown(MouseEventArgs e)
        {
            if (!Active || FollowMouse || e.Button != MouseButtons.Left) return false;
            if (!Near(e.X, e.Y)) return false;
            dragging = true;
            return true;
        }

        internal override bool MouseMove(MouseEventArgs e)
        {
            if (!Active || owner == null) { dragging = false; return false; }
            if (dragging || (FollowMouse && owner.ChartRectInternal.Contains(e.X, e.Y)))
            {
                MoveToMouse(e.X, e.Y);
                return true;
            }
            return false;
        }

        internal override bool MouseUp(MouseEventArgs e)
        {
            bool was = dragging;
            dragging = false;
            return was;
        }

        internal override void Draw(Graphics g, TChart chart)
        {
            if (!Active || !Pen.Visible) return;
            Axis h = HAxis, v = VAxis;
            if (h == null || v == null) return;
            Rectangle r = chart.ChartRectInternal;
            float px = (float)h.CalcPosValueD(xValue), py = (float)v.CalcPosValueD(yValue);
            using (var pen = Pen.CreatePen())
            {
                if (HasVertical && px >= r.Left - 1 && px <= r.Right + 1) g.DrawLine(pen, px, r.Top, px, r.Bottom);
                if (HasHorizontal && py >= r.Top - 1 && py <= r.Bottom + 1) g.DrawLine(pen, r.Left, py, r.Right, py);
                if (HasScope)
                {
                    float hw = Math.Max(2, HorizSize) / 2f, hh = Math.Max(2, VertSize) / 2f;
                    g.DrawRectangle(pen, px - hw, py - hh, hw * 2, hh * 2);
                    g.DrawLine(pen, px - hw * 1.5f, py, px + hw * 1.5f, py);
                    g.DrawLine(pen, px, py - hh * 1.5f, px, py + hh * 1.5f);
                }
            }
        }
    }

    /// <summary>A line between two points given in axis values.</summary>
    public class DrawLineItem
    {
        public DrawLineItem() { }
        public DrawLineItem(DrawLine parent) { parent?.Lines.Add(this); }
        public PointDouble StartPos { get; set; }
        public PointDouble EndPos { get; set; }
        public ChartPen Pen { get; set; }
    }

    public class DrawLineItemCollection : IEnumerable<DrawLineItem>
    {
        private readonly List<DrawLineItem> list = new List<DrawLineItem>();
        private readonly DrawLine tool;

        internal DrawLineItemCollection(DrawLine tool) { this.tool = tool; }

        public int Count => list.Count;
        public DrawLineItem this[int index] => list[index];

        public void Add(DrawLineItem item)
        {
            if (item != null && !list.Contains(item)) list.Add(item);
            tool.owner?.RequestRepaint();
        }

        public DrawLineItem Add(double x0, double y0, double x1, double y1)
        {
            var item = new DrawLineItem { StartPos = new PointDouble(x0, y0), EndPos = new PointDouble(x1, y1) };
            Add(item);
            return item;
        }

        public IEnumerator<DrawLineItem> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>Draws lines given in axis values (of <see cref="Series"/> or the Bottom/Left axes).</summary>
    public class DrawLine : Tool
    {
        public DrawLine() { Lines = new DrawLineItemCollection(this); }
        public DrawLine(Chart c) : this() { Chart = c; }

        public DrawLineItemCollection Lines { get; }
        public ChartPen Pen { get; set; } = new ChartPen(Color.Black);
        public Series Series { get; set; }
        public bool EnableDraw { get; set; } = true;
        public bool EnableSelect { get; set; } = true;
        public bool SelectNewLines { get; set; }
        public override string Description => "Draw Line";

        internal override void Draw(Graphics g, TChart chart)
        {
            if (!Active) return;
            Axis h = Series?.GetHorizAxis ?? chart.Axes.Bottom, v = Series?.GetVertAxis ?? chart.Axes.Left;
            foreach (var item in Lines)
            {
                ChartPen cp = item.Pen ?? Pen;
                if (!cp.Visible) continue;
                using (var pen = cp.CreatePen())
                {
                    var a = new PointF((float)h.CalcPosValueD(item.StartPos.X), (float)v.CalcPosValueD(item.StartPos.Y));
                    var b = new PointF((float)h.CalcPosValueD(item.EndPos.X), (float)v.CalcPosValueD(item.EndPos.Y));
                    g.DrawLine(pen, TChart.Safe(a), TChart.Safe(b));
                }
            }
        }
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Shadow
    {
        public bool Visible { get; set; } = true;
        public Color Color { get; set; } = Color.DarkGray;
        public int Width { get; set; } = 3;
        public int Height { get; set; } = 3;
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Callout
    {
        public bool Visible { get; set; } = true;
        public ChartBrush Brush { get; set; } = new ChartBrush(Color.Black);
        public ChartPen Arrow { get; set; } = new ChartPen(Color.Black);
    }

    /// <summary>The box of an annotation.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class TextShape
    {
        public int Left { get; set; }
        public int Top { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public bool CustomPosition { get; set; }
        /// <summary>Frame and background visibility (the text is drawn while the tool is active).</summary>
        public bool Visible { get; set; } = true;
        public bool Transparent { get; set; }
        public Shadow Shadow { get; set; } = new Shadow();
        public ChartFont Font { get; set; } = new ChartFont();
        public ChartBrush Brush { get; set; } = new ChartBrush(Color.White);
        public ChartPen Pen { get; set; } = new ChartPen(Color.Black);
        public Color Color { get => Brush.Color; set => Brush.Color = value; }
    }

    public enum AnnotationPositions { LeftTop, LeftBottom, RightTop, RightBottom }

    /// <summary>A text box drawn on the chart, at a pixel position when Shape.CustomPosition is set.</summary>
    public class Annotation : Tool
    {
        private string text = "";

        public Annotation() { }
        public Annotation(Chart c) : base(c) { }

        public string Text { get => text; set { text = value ?? ""; owner?.RequestRepaint(); } }
        public TextShape Shape { get; set; } = new TextShape();
        public Callout Callout { get; set; } = new Callout();
        public AnnotationPositions Position { get; set; } = AnnotationPositions.LeftTop;
        public override string Description => "Annotation";

        private SizeF TextSize() => TChart.Measure(text.Length == 0 ? " " : text, Shape.Font.DrawingFont);

        /// <summary>Height of the box in pixels.</summary>
        public int Height => Shape.Height > 0 ? Shape.Height : (int)Math.Ceiling(TextSize().Height) + 4;
        /// <summary>Width of the box in pixels.</summary>
        public int Width => Shape.Width > 0 ? Shape.Width : (int)Math.Ceiling(TextSize().Width) + 6;

        internal override void Draw(Graphics g, TChart chart)
        {
            if (!Active || text.Length == 0) return;
            Rectangle cr = chart.ChartRectInternal;
            int w = Width, h = Height;
            int x, y;
            if (Shape.CustomPosition) { x = Shape.Left; y = Shape.Top; }
            else
            {
                switch (Position)
                {
                    case AnnotationPositions.RightTop: x = cr.Right - w - 4; y = cr.Top + 4; break;
                    case AnnotationPositions.LeftBottom: x = cr.Left + 4; y = cr.Bottom - h - 4; break;
                    case AnnotationPositions.RightBottom: x = cr.Right - w - 4; y = cr.Bottom - h - 4; break;
                    default: x = cr.Left + 4; y = cr.Top + 4; break;
                }
            }
            var box = new Rectangle(x, y, w, h);
            if (Shape.Visible && !Shape.Transparent)
            {
                if (Shape.Shadow.Visible)
                    using (var sb = new SolidBrush(Shape.Shadow.Color))
                        g.FillRectangle(sb, box.X + Shape.Shadow.Width, box.Y + Shape.Shadow.Height, box.Width, box.Height);
                using (var b = Shape.Brush.CreateBrush()) g.FillRectangle(b, box);
                if (Shape.Pen.Visible) using (var p = Shape.Pen.CreatePen()) g.DrawRectangle(p, box);
            }
            using (var tb = new SolidBrush(Shape.Font.Color)) g.DrawString(text, Shape.Font.DrawingFont, tb, x + 3, y + 2);
        }
    }
}
