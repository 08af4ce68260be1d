// Stand-in for the Steema TeeChart library, written for this project from the callers' needs only.
// Namespace Steema.TeeChart.Styles: series types, their value lists and the series collection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using Steema.TeeChart.Drawing;

namespace Steema.TeeChart.Styles
{
    /// <summary>
    /// Series here keep their X, Y and optional Z coordinates in ValueList buffers, with X
    /// ascending by default so AddXY inserts each point at its sorted place. Every data or property
    /// change is passed through Series.Changed to the owning TChart. SeriesCollection ties a series
    /// to one chart at a time, gives it a palette colour by position and notifies the chart.
    /// FastLine and Points3D draw through DrawLineAndPoints, which projects the points on the
    /// horizontal axis range and paints lines and pointer marks.
    /// </summary>
    public enum ValueListOrder { None, Ascending, Descending }
    public enum VerticalAxis { Left, Right, Both, Custom }
    public enum HorizontalAxis { Top, Bottom, Both, Custom }
    public enum TreatNullsStyle { Skip, Ignore, DoNotPaint }
    public enum PointerStyles { Rectangle, Circle, Triangle, DownTriangle, Cross, DiagCross, Star, Diamond, SmallDot, Nothing }

    /// <summary>A growable list of doubles (one coordinate of every point of a series).</summary>
    public class ValueList : IEnumerable<double>
    {
        private double[] items = new double[16];
        private int count;
        private readonly Series owner;
        private bool dateTime;
        private int cacheVersion = -1;
        private double cacheMin, cacheMax;
        private int version;

        internal ValueList(Series owner, string name)
        {
            this.owner = owner;
            Name = name;
        }

        public string Name { get; set; }
        public string DataMember { get; set; } = "";
        public ValueListOrder Order { get; set; } = ValueListOrder.None;

        /// <summary>True when the values are OLE-Automation dates.</summary>
        public bool DateTime
        {
            get => dateTime;
            set { dateTime = value; owner?.Changed(); }
        }

        public int Count => count;

        /// <summary>The value buffer itself: valid entries are 0..Count-1 (it may be longer).</summary>
        [Browsable(false)]
        public double[] Value
        {
            get => items;
            set
            {
                items = value ?? new double[16];
                count = value?.Length ?? 0;
                Touch();
            }
        }

        public double this[int index]
        {
            get
            {
                if (index < 0 || index >= count) throw new ArgumentOutOfRangeException(nameof(index));
                return items[index];
            }
            set
            {
                if (index < 0 || index >= count) throw new ArgumentOutOfRangeException(nameof(index));
                items[index] = value;
                Touch();
            }
        }

        public double Minimum { get { MinMax(); return cacheMin; } }
        public double Maximum { get { MinMax(); return cacheMax; } }

        private void MinMax()
        {
            if (cacheVersion == version) return;
            double mn = 0, mx = 0;
            bool first = true;
            for (int i = 0; i < count; i++)
            {
                double v = items[i];
                if (double.IsNaN(v) || double.IsInfinity(v)) continue;
                if (first) { mn = mx = v; first = false; }
                else { if (v < mn) mn = v; if (v > mx) mx = v; }
            }
            cacheMin = mn; cacheMax = mx; cacheVersion = version;
        }

        private void Touch()
        {
            version++;
            owner?.Changed();
        }

        private void Grow()
        {
            if (count < items.Length) return;
            var n = new double[Math.Max(16, items.Length * 2)];
            Array.Copy(items, n, count);
            items = n;
        }

        internal void Append(double v)
        {
            Grow();
            items[count++] = v;
            version++;
        }

        internal void InsertAt(int index, double v)
        {
            Grow();
            if (index < count) Array.Copy(items, index, items, index + 1, count - index);
            items[index] = v;
            count++;
            version++;
        }

        internal void ClearInternal()
        {
            items = new double[16];
            count = 0;
            version++;
        }

        /// <summary>Index where v would be inserted to keep the list in this list's order.</summary>
        internal int InsertPosition(double v)
        {
            if (count == 0) return 0;
            if (Order == ValueListOrder.Ascending)
            {
                if (v >= items[count - 1]) return count;
                int lo = 0, hi = count;
                while (lo < hi) { int mid = (lo + hi) / 2; if (items[mid] <= v) lo = mid + 1; else hi = mid; }
                return lo;
            }
            if (Order == ValueListOrder.Descending)
            {
                if (v <= items[count - 1]) return count;
                int lo = 0, hi = count;
                while (lo < hi) { int mid = (lo + hi) / 2; if (items[mid] >= v) lo = mid + 1; else hi = mid; }
                return lo;
            }
            return count;
        }

        public IEnumerator<double> GetEnumerator()
        {
            for (int i = 0; i < count; i++) yield return items[i];
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public override string ToString() => Name + " (" + count + ")";
    }

    /// <summary>How points of a series are marked.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class SeriesPointer
    {
        public bool Visible { get; set; } = true;
        public PointerStyles Style { get; set; } = PointerStyles.Rectangle;
        public int HorizSize { get; set; } = 3;
        public int VertSize { get; set; } = 3;
        public ChartBrush Brush { get; set; } = new ChartBrush(Color.Red);
        public ChartPen Pen { get; set; } = new ChartPen(Color.Black);
        public Color Color { get => Brush.Color; set => Brush.Color = value; }
        public override string ToString() => Visible ? Style.ToString() : "(hidden)";
    }

    /// <summary>Base of all series: holds the X/Y values and the link to its axes.</summary>
    public class Series : IDisposable
    {
        private string title = "";
        private bool active = true;
        private Color color = Color.Empty;
        private VerticalAxis vertAxis = VerticalAxis.Left;
        private HorizontalAxis horizAxis = HorizontalAxis.Bottom;
        private Axis customVertAxis, customHorizAxis;
        private int updating;
        internal TChart owner;
        internal bool colorSet;
        private static readonly Color[] Palette =
        {
            Color.Red, Color.Green, Color.Blue, Color.Orange, Color.Purple, Color.Teal,
            Color.Brown, Color.Magenta, Color.Olive, Color.Navy, Color.DarkCyan, Color.Maroon
        };

        public Series()
        {
            XValues = new ValueList(this, "X") { Order = ValueListOrder.Ascending };
            YValues = new ValueList(this, "Y");
            color = Palette[0];
        }

        public Series(Chart c) : this()
        {
            if (c?.Parent != null) c.Parent.Series.Add(this);
        }

        /// <summary>The chart this series belongs to (null while not added).</summary>
        [Browsable(false)]
        public Chart Chart
        {
            get => owner?.Chart;
            set
            {
                if (value?.Parent == owner) return;
                owner?.Series.Remove(this);
                value?.Parent?.Series.Add(this);
            }
        }

        public string Title
        {
            get => title;
            set { title = value ?? ""; owner?.SeriesListChanged(); }
        }

        /// <summary>Shown or hidden; hidden series are not drawn nor used for automatic axis ranges.</summary>
        public bool Active
        {
            get => active;
            set
            {
                if (active == value) return;
                active = value;
                Changed();
                owner?.SeriesListChanged();
            }
        }

        /// <summary>Same as <see cref="Active"/>.</summary>
        public bool Visible { get => Active; set => Active = value; }

        public virtual Color Color
        {
            get => color;
            set { color = value; colorSet = true; Changed(); owner?.SeriesListChanged(); }
        }

        /// <summary>Gives a series without an explicit colour the palette colour of its position.</summary>
        internal void DefaultColor(int index)
        {
            if (colorSet) return;
            Color = Palette[index % Palette.Length];
            colorSet = false;
        }

        public bool ColorEach { get; set; }
        /// <summary>
        /// Transparency is only stored and never applied when drawing in this stub, whereas the
        /// TeeChart library draws the series with that percentage of transparency.
        /// </summary>
        public int Transparency { get; set; }
        public bool ShowInLegend { get; set; } = true;
        public object Tag { get; set; }

        [Browsable(false)] public ValueList XValues { get; }
        [Browsable(false)] public ValueList YValues { get; }
        [Browsable(false)] public virtual ValueList ZValues => null;

        public int Count => YValues.Count;

        public VerticalAxis VertAxis
        {
            get => vertAxis;
            set { vertAxis = value; Changed(); }
        }

        [Browsable(false)]
        public Axis CustomVertAxis
        {
            get => customVertAxis;
            set { customVertAxis = value; Changed(); }
        }

        [Browsable(false)]
        public Axis CustomHorizAxis
        {
            get => customHorizAxis;
            set { customHorizAxis = value; Changed(); }
        }

        /// <summary>The vertical axis the series is drawn against.</summary>
        [Browsable(false)]
        public Axis GetVertAxis
        {
            get
            {
                if (owner == null) return customVertAxis;
                if (vertAxis == VerticalAxis.Custom && customVertAxis != null) return customVertAxis;
                if (vertAxis == VerticalAxis.Right) return owner.Axes.Right;
                return owner.Axes.Left;
            }
        }

        /// <summary>The horizontal axis the series is drawn against.</summary>
        [Browsable(false)]
        public Axis GetHorizAxis
        {
            get
            {
                if (owner == null) return customHorizAxis;
                if (horizAxis == HorizontalAxis.Custom && customHorizAxis != null) return customHorizAxis;
                if (horizAxis == HorizontalAxis.Top) return owner.Axes.Top;
                return owner.Axes.Bottom;
            }
        }

        internal bool UsesAxis(Axis a)
        {
            if (a == null) return false;
            if (a.Horizontal) return GetHorizAxis == a;
            if (a.IsDepthAxis) return ZValues != null;
            return GetVertAxis == a;
        }

        internal ValueList ValuesFor(Axis a)
        {
            if (a.IsDepthAxis) return ZValues;
            return a.Horizontal ? XValues : YValues;
        }

        // ---------------- data ----------------

        /// <summary>Adds a point with X = the point index.</summary>
        public int Add(double value) => AddXY(Count, value);

        public int Add(int value) => AddXY(Count, value);

        public int Add(double x, double y) => AddXY(x, y);

        /// <summary>Adds a point; X is stored as an OLE-Automation date.</summary>
        public int Add(DateTime x, double y) => AddXY(x.ToOADate(), y);

        /// <summary>
        /// The colour argument is ignored in this stub and the point is added as by AddXY, whereas
        /// the TeeChart library gives that point the colour passed in.
        /// </summary>
        public int Add(double x, double y, Color color) => AddXY(x, y);
        /// <summary>
        /// The text argument is ignored in this stub, so no point label is kept, whereas the
        /// TeeChart library stores it as the label of the added point.
        /// </summary>
        public int Add(double x, double y, string text) => AddXY(x, y);
        /// <summary>
        /// The colour argument is ignored in this stub, as in the double overload above, whereas
        /// the TeeChart library gives that point the colour passed in.
        /// </summary>
        public int Add(DateTime x, double y, Color color) => AddXY(x.ToOADate(), y);

        public int Add(double[] values)
        {
            int r = -1;
            if (values != null) foreach (var v in values) r = Add(v);
            return r;
        }

        public virtual int AddXY(double x, double y)
        {
            int pos = XValues.InsertPosition(x);
            if (pos >= XValues.Count)
            {
                XValues.Append(x);
                YValues.Append(y);
                ZValues?.Append(0);
            }
            else
            {
                XValues.InsertAt(pos, x);
                YValues.InsertAt(pos, y);
                ZValues?.InsertAt(pos, 0);
            }
            Changed();
            return pos;
        }

        /// <summary>Removes every point.</summary>
        public virtual void Clear()
        {
            XValues.ClearInternal();
            YValues.ClearInternal();
            ZValues?.ClearInternal();
            Changed();
        }

        public double MinYValue() => YValues.Minimum;
        public double MaxYValue() => YValues.Maximum;

        /// <summary>Index of the first point inside the current horizontal axis range, or -1.</summary>
        public int FirstDisplayedIndex()
        {
            int first, last;
            DisplayedRange(out first, out last);
            return first;
        }

        /// <summary>Index of the last point inside the current horizontal axis range, or -1.</summary>
        public int LastDisplayedIndex()
        {
            int first, last;
            DisplayedRange(out first, out last);
            return last;
        }

        internal void DisplayedRange(out int first, out int last)
        {
            first = last = -1;
            int n = XValues.Count;
            if (n == 0) return;
            Axis h = GetHorizAxis;
            double min, max;
            if (h == null) { first = 0; last = n - 1; return; }
            h.GetRange(out min, out max);
            double[] x = XValues.Value;
            if (XValues.Order == ValueListOrder.Ascending)
            {
                int lo = 0, hi = n;
                while (lo < hi) { int mid = (lo + hi) / 2; if (x[mid] < min) lo = mid + 1; else hi = mid; }
                if (lo >= n || x[lo] > max) return;
                first = lo;
                lo = first; hi = n;
                while (lo < hi) { int mid = (lo + hi) / 2; if (x[mid] <= max) lo = mid + 1; else hi = mid; }
                last = lo - 1;
                return;
            }
            for (int i = 0; i < n; i++)
            {
                if (x[i] >= min && x[i] <= max)
                {
                    if (first < 0) first = i;
                    last = i;
                }
            }
        }

        /// <summary>Pixel X of point index.</summary>
        public int CalcXPos(int index) => GetHorizAxis?.CalcPosValue(XValues[index]) ?? 0;

        /// <summary>Pixel Y of point index.</summary>
        public int CalcYPos(int index) => GetVertAxis?.CalcPosValue(YValues[index]) ?? 0;

        // ---------------- update / events ----------------

        public void BeginUpdate() { updating++; }

        public void EndUpdate()
        {
            if (updating > 0) updating--;
            if (updating == 0) Changed();
        }

        public void RefreshSeries() { Changed(); }

        internal void Changed()
        {
            if (owner == null) return;
            owner.DataChanged(updating == 0);
        }

        public event PaintChartEventHandler AfterDrawValues;
        public event PaintChartEventHandler BeforeDrawValues;

        internal void RaiseBeforeDrawValues(Graphics3D g) => BeforeDrawValues?.Invoke(this, g);
        internal void RaiseAfterDrawValues(Graphics3D g) => AfterDrawValues?.Invoke(this, g);

        /// <summary>Draws the series points; called by the chart with clipping set.</summary>
        internal virtual void Draw(Graphics g, TChart chart) { }

        /// <summary>Line and pointer drawing shared by the line-like series.</summary>
        internal void DrawLineAndPoints(Graphics g, TChart chart, ChartPen linePen, bool drawLine, SeriesPointer pointer, bool decimate)
        {
            int n = Count;
            if (n == 0) return;
            Axis h = GetHorizAxis, v = GetVertAxis;
            if (h == null || v == null) return;
            int first = 0, last = n - 1;
            if (XValues.Order == ValueListOrder.Ascending)
            {
                DisplayedRange(out first, out last);
                if (first < 0)
                {
                    // No point in range: a line may still cross it between two neighbours.
                    double min, max;
                    h.GetRange(out min, out max);
                    double[] xs = XValues.Value;
                    int i = 0;
                    while (i < n && xs[i] < min) i++;
                    if (i == 0 || i >= n) return;
                    first = i - 1; last = i;
                }
                else
                {
                    if (first > 0) first--;
                    if (last < n - 1) last++;
                }
            }
            double[] x = XValues.Value, y = YValues.Value, z = ZValues?.Value;
            Axis d = chart.Axes.Depth;
            var pts = new List<PointF>(Math.Min(last - first + 1, 8192));
            int col = int.MinValue;
            float colMin = 0, colMax = 0, colLast = 0;
            bool colOpen = false;
            for (int i = first; i <= last; i++)
            {
                if (double.IsNaN(y[i]) || double.IsNaN(x[i])) continue;
                double px = h.CalcPosValueD(x[i]);
                double py = v.CalcPosValueD(y[i]);
                double pz = z != null ? d.CalcPosValueD(z[i]) : 0;
                PointF p = chart.Project(px, py, pz);
                if (decimate && z == null)
                {
                    int c = (int)Math.Floor(p.X);
                    if (c == col)
                    {
                        if (p.Y < colMin) colMin = p.Y;
                        if (p.Y > colMax) colMax = p.Y;
                        colLast = p.Y;
                        colOpen = true;
                        continue;
                    }
                    if (colOpen)
                    {
                        PointF prev = pts[pts.Count - 1];
                        if (colMin != prev.Y) pts.Add(new PointF(prev.X, colMin));
                        if (colMax != colMin) pts.Add(new PointF(prev.X, colMax));
                        if (colLast != colMax) pts.Add(new PointF(prev.X, colLast));
                    }
                    col = c; colMin = colMax = colLast = p.Y; colOpen = false;
                }
                pts.Add(TChart.Safe(p));
            }
            if (decimate && colOpen && pts.Count > 0)
            {
                PointF prev = pts[pts.Count - 1];
                pts.Add(new PointF(prev.X, colMin));
                pts.Add(new PointF(prev.X, colMax));
                pts.Add(new PointF(prev.X, colLast));
            }
            if (drawLine && linePen != null && linePen.Visible && pts.Count > 1)
            {
                using (var pen = linePen.CreatePen(Color))
                {
                    // GDI+ handles long polylines poorly on some platforms: draw in chunks.
                    const int chunk = 4000;
                    for (int s = 0; s < pts.Count - 1; s += chunk)
                    {
                        int len = Math.Min(chunk + 1, pts.Count - s);
                        if (len < 2) break;
                        var part = new PointF[len];
                        pts.CopyTo(s, part, 0, len);
                        try { g.DrawLines(pen, part); } catch { }
                    }
                }
            }
            if (pointer != null && pointer.Visible && pointer.Style != PointerStyles.Nothing)
            {
                int hs = Math.Max(1, pointer.HorizSize), vs = Math.Max(1, pointer.VertSize);
                // ColorEach only makes the pointer fill use the series colour in this stub,
                // whereas the TeeChart library gives each point its own colour.
                Color fill = ColorEach || pointer.Brush.Color.IsEmpty ? Color : pointer.Brush.Color;
                using (var b = new SolidBrush(fill))
                using (var pen = pointer.Pen.CreatePen())
                {
                    int limit = 0;
                    foreach (var p in pts)
                    {
                        if (++limit > 20000) break;
                        var r = new RectangleF(p.X - hs, p.Y - vs, hs * 2, vs * 2);
                        // Only Circle gets its own shape in this stub and every other pointer
                        // style is drawn as a rectangle, whereas the TeeChart library draws each
                        // style's shape, such as triangles, stars and diamonds.
                        if (pointer.Style == PointerStyles.Circle)
                        {
                            g.FillEllipse(b, r);
                            if (pointer.Pen.Visible) g.DrawEllipse(pen, r);
                        }
                        else
                        {
                            g.FillRectangle(b, r);
                            if (pointer.Pen.Visible) g.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
                        }
                    }
                }
            }
        }

        public override string ToString() => Title;

        public void Dispose()
        {
            owner?.Series.Remove(this);
        }
    }

    /// <summary>Base of the series drawn as lines.</summary>
    public class BaseLine : Series
    {
        private ChartPen linePen = new ChartPen();

        public BaseLine() { linePen.Color = Color; linePen.Changed = Changed; }
        public BaseLine(Chart c) : base(c) { linePen.Color = Color; linePen.Changed = Changed; }

        /// <summary>The line style; its colour follows the series colour.</summary>
        public ChartPen LinePen
        {
            get => linePen;
            set { linePen = value ?? new ChartPen(); linePen.Changed = Changed; Changed(); }
        }

        public override Color Color
        {
            get => base.Color;
            set { base.Color = value; if (linePen != null) linePen.Color = value; }
        }
    }

    /// <summary>A fast polyline series.</summary>
    public class FastLine : BaseLine
    {
        public FastLine() { }
        public FastLine(Chart c) : base(c) { }

        /// <summary>When false, points falling on the same pixel column are merged while drawing.</summary>
        public bool DrawAllPoints { get; set; } = true;
        /// <summary>
        /// TreatNulls is stored but never read when drawing in this stub, where NaN points are
        /// simply skipped, whereas the TeeChart library uses it to decide how null points are
        /// drawn.
        /// </summary>
        public TreatNullsStyle TreatNulls { get; set; } = TreatNullsStyle.Skip;

        internal override void Draw(Graphics g, TChart chart)
        {
            DrawLineAndPoints(g, chart, LinePen, true, null, !DrawAllPoints);
        }
    }

    /// <summary>A point series with a third (depth) coordinate.</summary>
    public class Points3D : Series
    {
        private readonly ValueList zValues;
        private ChartPen linePen = new ChartPen();

        public Points3D()
        {
            zValues = new ValueList(this, "Z");
            XValues.Order = ValueListOrder.None;
            linePen.Color = Color;
        }

        public Points3D(Chart c) : this()
        {
            if (c?.Parent != null) c.Parent.Series.Add(this);
        }

        [Browsable(false)] public override ValueList ZValues => zValues;
        public SeriesPointer Pointer { get; set; } = new SeriesPointer();

        public ChartPen LinePen
        {
            get => linePen;
            set { linePen = value ?? new ChartPen(); Changed(); }
        }

        public int Add(double x, double y, double z)
        {
            int pos = XValues.Count;
            XValues.Append(x);
            YValues.Append(y);
            zValues.Append(z);
            Changed();
            return pos;
        }

        public override int AddXY(double x, double y) => Add(x, y, 0);

        /// <summary>Depth pixel of point index (0 = front).</summary>
        public int CalcZPos(int index)
        {
            if (owner == null) return 0;
            return owner.Axes.Depth.CalcPosValue(zValues[index]);
        }

        internal override void Draw(Graphics g, TChart chart)
        {
            DrawLineAndPoints(g, chart, LinePen, true, Pointer, false);
        }
    }

    /// <summary>The series of a chart, in drawing order.</summary>
    public class SeriesCollection : IEnumerable<Series>
    {
        private readonly List<Series> list = new List<Series>();
        private readonly TChart chart;

        internal SeriesCollection(TChart chart) { this.chart = chart; }

        public int Count => list.Count;

        public Series this[int index]
        {
            get => list[index];
            set
            {
                Detach(list[index]);
                list[index] = value;
                Attach(value);
                chart.SeriesListChanged();
            }
        }

        public Series Add(Series s)
        {
            if (s == null || list.Contains(s)) return s;
            if (s.owner != null && s.owner != chart) s.owner.Series.Remove(s);
            list.Add(s);
            Attach(s);
            s.DefaultColor(list.Count - 1);
            chart.SeriesListChanged();
            chart.DataChanged(true);
            return s;
        }

        public void Remove(Series s)
        {
            if (s == null || !list.Remove(s)) return;
            Detach(s);
            chart.SeriesListChanged();
            chart.DataChanged(true);
        }

        public void Clear()
        {
            foreach (var s in list) Detach(s);
            list.Clear();
            chart.SeriesListChanged();
            chart.DataChanged(true);
        }

        public int IndexOf(Series s) => list.IndexOf(s);

        private void Attach(Series s) { s.owner = chart; }
        private void Detach(Series s) { if (s.owner == chart) s.owner = null; }

        /// <summary>Enumerates a snapshot, so the collection may change while enumerating.</summary>
        public IEnumerator<Series> GetEnumerator() => ((IEnumerable<Series>)list.ToArray()).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
