// Stand-in for the Steema TeeChart library, written for this project from the callers' needs only.
// Axes: value <-> pixel mapping, automatic ranges, labels, layout space and drawing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;

namespace Steema.TeeChart
{
    /// <summary>
    /// Imitates the chart axes the callers use: each Axis maps values to pixels and back, using a
    /// range taken from the active series on it or from stored limits, cached per chart version and
    /// rectangle, and a span set by start and end percentages. Label values come from a rounded
    /// step chosen so the labels fit the axis length, with date steps for date values and powers of
    /// ten on logarithmic axes. The same labels drive layout space, grid lines, ticks and text.
    /// Axes holds the six standard axes, then the custom ones, which CustomAxes binds to its chart.
    /// </summary>
    public enum PositionUnits { Percent, Pixels }

    internal enum AxisKind { Left, Top, Right, Bottom, Depth, DepthTop, Custom }

    /// <summary>A tick mark style.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class TicksPen : ChartPen
    {
        public TicksPen() { }
        public TicksPen(int length) { Length = length; }
        public int Length { get; set; } = 4;
    }

    /// <summary>Label settings of an axis.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AxisLabels
    {
        private string valueFormat = "#,##0.###";
        private string dateTimeFormat = "";

        /// <summary>The axis whose chart repaints when a format changes.</summary>
        internal Axis Axis;

        public bool Visible { get; set; } = true;
        public ChartFont Font { get; set; } = new ChartFont();
        /// <summary>Numeric format (.NET custom format string).</summary>
        public string ValueFormat { get => valueFormat; set { valueFormat = value; Axis?.owner?.DataChanged(true); } }
        /// <summary>Date format (.NET custom format string); empty picks one from the label step.</summary>
        public string DateTimeFormat { get => dateTimeFormat; set { dateTimeFormat = value; Axis?.owner?.DataChanged(true); } }
        /// <summary>Minimum gap between labels, in percent of the label size.</summary>
        public int Separation { get; set; } = 10;
        public bool RoundFirstLabel { get; set; } = true;
        public override string ToString() => ValueFormat;
    }

    /// <summary>Title of an axis.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AxisTitle
    {
        private readonly Axis axis;
        private string text = "";

        internal AxisTitle(Axis axis, int angle)
        {
            this.axis = axis;
            Angle = angle;
        }

        public bool Visible { get; set; } = true;
        public string Text { get => text; set => text = value ?? ""; }
        public string Caption { get => Text; set => Text = value; }

        public string[] Lines
        {
            get => Text.Length == 0 ? new string[0] : Text.Split('\n');
            set => Text = value == null ? "" : string.Join("\n", value);
        }

        /// <summary>Rotation in degrees (90 = reading upwards).</summary>
        public int Angle { get; set; }
        public ChartFont Font { get; set; } = new ChartFont { Bold = true };
        public ChartPen Pen { get; set; } = new ChartPen { Visible = false };

        /// <summary>Text colour (same as Font.Color).</summary>
        public Color Color { get => Font.Color; set => Font.Color = value; }

        internal bool Shown => Visible && Text.Trim().Length > 0;

        internal SizeF TextSize()
        {
            if (!Shown) return SizeF.Empty;
            return TChart.Measure(Text, Font.DrawingFont);
        }

        private bool Rotated => Math.Abs(Angle % 180) == 90;

        /// <summary>Horizontal extent of the drawn (rotated) title in pixels; 0 when hidden.</summary>
        public int Width
        {
            get
            {
                SizeF s = TextSize();
                return (int)Math.Ceiling(Rotated ? s.Height : s.Width);
            }
        }

        /// <summary>Line height of the title text in pixels; 0 when hidden.</summary>
        public int Height => (int)Math.Ceiling(TextSize().Height);

        /// <summary>Space taken across the axis (perpendicular to it).</summary>
        internal int Thickness
        {
            get
            {
                SizeF s = TextSize();
                if (s.IsEmpty) return 0;
                bool across = axis.Horizontal || axis.IsDepthAxis ? !Rotated : Rotated;
                return (int)Math.Ceiling(across ? s.Height : s.Width);
            }
        }

        public override string ToString() => Text;
    }

    internal struct AxisLabel
    {
        public double Value;
        public string Text;
    }

    /// <summary>A chart axis (standard or custom).</summary>
    public class Axis
    {
        internal TChart owner;
        internal AxisKind kind;
        private bool visible = true, horizontal, otherSide, autoMin = true, autoMax = true;
        private double storedMin, storedMax;
        private bool minRound, maxRound, inverted, logarithmic;
        private int minOffset, maxOffset;
        private double increment, relPos, startPos, endPos = 100;
        private PositionUnits posUnits = PositionUnits.Percent;

        private int cacheVersion = -1;
        private Rectangle cacheRect;
        private double cacheMin, cacheMax;

        public Axis() : this(false, false, null) { }
        public Axis(Chart c) : this(false, false, c) { }

        /// <summary>Creates a custom axis; add it with Axes.Custom.Add.</summary>
        public Axis(bool horizontal, bool otherSide, Chart c)
        {
            this.horizontal = horizontal;
            this.otherSide = otherSide;
            owner = c?.Parent;
            kind = AxisKind.Custom;
            Init();
        }

        internal Axis(TChart owner, AxisKind kind)
        {
            this.owner = owner;
            this.kind = kind;
            horizontal = kind == AxisKind.Top || kind == AxisKind.Bottom;
            otherSide = kind == AxisKind.Top || kind == AxisKind.Right || kind == AxisKind.DepthTop;
            if (kind == AxisKind.Depth || kind == AxisKind.DepthTop) visible = false;
            Init();
        }

        private void Init()
        {
            Labels = new AxisLabels { Axis = this };
            Title = new AxisTitle(this, horizontal ? 0 : 90);
        }

        private void Changed() { owner?.DataChanged(true); }

        // ---------------- identity ----------------

        /// <summary>The chart control the axis belongs to.</summary>
        [Browsable(false)]
        public TChart Chart => owner;

        public bool IsCustom() => kind == AxisKind.Custom;
        [Browsable(false)] public bool IsDepthAxis => kind == AxisKind.Depth || kind == AxisKind.DepthTop;

        public bool Horizontal
        {
            get => horizontal;
            set { if (kind == AxisKind.Custom) { horizontal = value; Changed(); } }
        }

        public bool OtherSide { get => otherSide; set { otherSide = value; Changed(); } }
        public bool Visible { get => visible; set { visible = value; Changed(); } }

        // ---------------- cosmetic settings ----------------

        public ChartPen AxisPen { get; set; } = new ChartPen { Width = 1 };
        public ChartPen Grid { get; set; } = new ChartPen { Color = Color.FromArgb(210, 210, 210), Style = System.Drawing.Drawing2D.DashStyle.Dot };
        public ChartPen MinorGrid { get; set; } = new ChartPen { Visible = false, Color = Color.FromArgb(235, 235, 235), Style = System.Drawing.Drawing2D.DashStyle.Dot };
        public TicksPen Ticks { get; set; } = new TicksPen(4) { Color = Color.DimGray };
        public TicksPen TicksInner { get; set; } = new TicksPen(0) { Visible = false, Color = Color.DimGray };
        public TicksPen MinorTicks { get; set; } = new TicksPen(2) { Color = Color.DimGray };
        public int MinorTickCount { get; set; } = 3;
        public AxisLabels Labels { get; set; }
        public AxisTitle Title { get; set; }

        // ---------------- scaling ----------------

        /// <summary>Both ends automatic.</summary>
        public bool Automatic
        {
            get => autoMin && autoMax;
            set { AutomaticMinimum = value; AutomaticMaximum = value; }
        }

        /// <summary>When switched off the current (computed) minimum is kept.</summary>
        public bool AutomaticMinimum
        {
            get => autoMin;
            set
            {
                if (autoMin && !value) { double mn, mx; GetRange(out mn, out mx); storedMin = mn; }
                autoMin = value;
                Changed();
            }
        }

        /// <summary>When switched off the current (computed) maximum is kept.</summary>
        public bool AutomaticMaximum
        {
            get => autoMax;
            set
            {
                if (autoMax && !value) { double mn, mx; GetRange(out mn, out mx); storedMax = mx; }
                autoMax = value;
                Changed();
            }
        }

        /// <summary>Current minimum (the computed one while automatic).</summary>
        public double Minimum
        {
            get { double mn, mx; GetRange(out mn, out mx); return mn; }
            set { storedMin = value; Changed(); }
        }

        /// <summary>Current maximum (the computed one while automatic).</summary>
        public double Maximum
        {
            get { double mn, mx; GetRange(out mn, out mx); return mx; }
            set { storedMax = value; Changed(); }
        }

        public bool MinimumRound { get => minRound; set { minRound = value; Changed(); } }
        public bool MaximumRound { get => maxRound; set { maxRound = value; Changed(); } }
        /// <summary>Extra space in pixels below the automatic minimum.</summary>
        public int MinimumOffset { get => minOffset; set { minOffset = value; Changed(); } }
        /// <summary>Extra space in pixels above the automatic maximum.</summary>
        public int MaximumOffset { get => maxOffset; set { maxOffset = value; Changed(); } }
        public bool Inverted { get => inverted; set { inverted = value; Changed(); } }
        public bool Logarithmic { get => logarithmic; set { logarithmic = value; Changed(); } }
        /// <summary>Minimum step between labels (0 = automatic).</summary>
        public double Increment { get => increment; set { increment = value; Changed(); } }

        /// <summary>Sets a fixed range and switches automatic scaling off.</summary>
        public void SetMinMax(double min, double max)
        {
            if (min > max) { double t = min; min = max; max = t; }
            if (!autoMin && !autoMax && storedMin == min && storedMax == max) return;
            autoMin = autoMax = false;
            storedMin = min;
            storedMax = max;
            Changed();
        }

        public void SetMinMax(DateTime min, DateTime max) => SetMinMax(min.ToOADate(), max.ToOADate());

        /// <summary>Recomputes the automatic range now.</summary>
        public void AdjustMaxMin()
        {
            cacheVersion = -1;
            GetRange(out _, out _);
        }

        /// <summary>Smallest X value of the active series on this axis (0 when none).</summary>
        public double MinXValue => Extent(s => s.XValues, true);
        public double MaxXValue => Extent(s => s.XValues, false);

        private double Extent(Func<Series, ValueList> pick, bool min)
        {
            if (owner == null) return 0;
            bool any = false;
            double r = 0;
            foreach (Series s in owner.Series)
            {
                if (!s.Active || !s.UsesAxis(this)) continue;
                ValueList vl = pick(s);
                if (vl == null || vl.Count == 0) continue;
                double v = min ? vl.Minimum : vl.Maximum;
                if (!any || (min ? v < r : v > r)) r = v;
                any = true;
            }
            return r;
        }

        /// <summary>True when the values on this axis are dates.</summary>
        public bool IsDateTime
        {
            get
            {
                if (owner == null) return false;
                foreach (Series s in owner.Series)
                {
                    if (!s.UsesAxis(this)) continue;
                    ValueList vl = s.ValuesFor(this);
                    if (vl != null) return vl.DateTime;
                }
                return false;
            }
        }

        private bool DataRange(out double mn, out double mx)
        {
            mn = mx = 0;
            if (owner == null) return false;
            bool any = false;
            foreach (Series s in owner.Series)
            {
                if (!s.Active || !s.UsesAxis(this)) continue;
                ValueList vl = s.ValuesFor(this);
                if (vl == null || vl.Count == 0) continue;
                double a = vl.Minimum, b = vl.Maximum;
                if (!any) { mn = a; mx = b; any = true; }
                else { if (a < mn) mn = a; if (b > mx) mx = b; }
            }
            return any;
        }

        /// <summary>Range before pixel offsets (used for layout).</summary>
        internal void RawRange(out double mn, out double mx)
        {
            mn = storedMin;
            mx = storedMax;
            if (!autoMin && !autoMax) return;
            double dmn, dmx;
            if (!DataRange(out dmn, out dmx)) return;
            if (autoMin) mn = dmn;
            if (autoMax) mx = dmx;
            if (mn == mx)
            {
                double delta = IsDateTime ? 1.0 / 86400.0 : (mn == 0 ? 1 : Math.Abs(mn) * 0.1);
                if (autoMin) mn -= delta;
                if (autoMax) mx += delta;
            }
            if ((autoMin && minRound) || (autoMax && maxRound))
            {
                double step = IsDateTime ? DateStep((mx - mn) / 8) : NiceStep((mx - mn) / 8);
                if (step > 0)
                {
                    if (autoMin && minRound) mn = Math.Floor(mn / step) * step;
                    if (autoMax && maxRound) mx = Math.Ceiling(mx / step) * step;
                }
            }
        }

        /// <summary>The range used for drawing and pixel conversion.</summary>
        internal void GetRange(out double mn, out double mx)
        {
            int ver = owner?.Version ?? 0;
            Rectangle rect = owner?.ChartRectInternal ?? Rectangle.Empty;
            if (cacheVersion == ver && cacheRect == rect && owner != null)
            {
                mn = cacheMin; mx = cacheMax;
                return;
            }
            RawRange(out mn, out mx);
            if ((autoMin || autoMax) && !logarithmic && (minOffset != 0 || maxOffset != 0))
            {
                double s, e;
                Span(out s, out e);
                double len = Math.Abs(e - s) - (autoMin ? minOffset : 0) - (autoMax ? maxOffset : 0);
                if (len > 2)
                {
                    double vpp = (mx - mn) / len;
                    if (autoMin) mn -= minOffset * vpp;
                    if (autoMax) mx += maxOffset * vpp;
                }
            }
            cacheMin = mn; cacheMax = mx; cacheVersion = ver; cacheRect = rect;
        }

        // ---------------- position ----------------

        public PositionUnits PositionUnits { get => posUnits; set { posUnits = value; Changed(); } }
        /// <summary>Offset of the axis line from its chart edge (inwards; negative = outwards).</summary>
        public double RelativePosition { get => relPos; set { relPos = value; Changed(); } }
        /// <summary>Start of the axis along the chart, percent (0 = top / left).</summary>
        public double StartPosition { get => startPos; set { startPos = value; Changed(); } }
        /// <summary>End of the axis along the chart, percent (100 = bottom / right).</summary>
        public double EndPosition { get => endPos; set { endPos = value; Changed(); } }

        internal void Span(out double start, out double end)
        {
            Rectangle r = owner?.ChartRectInternal ?? new Rectangle(0, 0, 100, 100);
            if (IsDepthAxis)
            {
                double d = owner?.Depth3D ?? 0;
                start = d * startPos / 100.0;
                end = d * endPos / 100.0;
            }
            else if (horizontal)
            {
                start = r.Left + r.Width * startPos / 100.0;
                end = r.Left + r.Width * endPos / 100.0;
            }
            else
            {
                start = r.Top + r.Height * startPos / 100.0;
                end = r.Top + r.Height * endPos / 100.0;
            }
        }

        /// <summary>Pixel where the axis starts (top for vertical, left for horizontal axes).</summary>
        public int IStartPos { get { double s, e; Span(out s, out e); return (int)Math.Round(s); } }

        /// <summary>Pixel coordinate of the axis line across the chart.</summary>
        internal double PosAxisD
        {
            get
            {
                Rectangle r = owner?.ChartRectInternal ?? new Rectangle(0, 0, 100, 100);
                double rel = posUnits == PositionUnits.Pixels ? relPos : relPos / 100.0 * (horizontal ? r.Height : r.Width);
                if (horizontal) return otherSide ? r.Top + rel : r.Bottom - rel;
                return otherSide ? r.Right - rel : r.Left + rel;
            }
        }

        // ---------------- conversion ----------------

        private double Fraction(double v, double mn, double mx)
        {
            if (logarithmic && mn > 0 && mx > 0)
            {
                double lv = v > 0 ? Math.Log(v) : Math.Log(mn);
                double lr = Math.Log(mx) - Math.Log(mn);
                if (lr == 0) lr = 1;
                return (lv - Math.Log(mn)) / lr;
            }
            double range = mx - mn;
            if (range == 0 || double.IsNaN(range) || double.IsInfinity(range)) range = 1;
            double f = (v - mn) / range;
            return double.IsNaN(f) ? 0 : f;
        }

        private bool Flip => (horizontal || IsDepthAxis) ? inverted : !inverted;

        internal double CalcPosValueD(double value)
        {
            double mn, mx, s, e;
            GetRange(out mn, out mx);
            Span(out s, out e);
            double f = Fraction(value, mn, mx);
            double p = Flip ? e - f * (e - s) : s + f * (e - s);
            if (p > 1e7) p = 1e7;
            if (p < -1e7) p = -1e7;
            return p;
        }

        /// <summary>Pixel of a value on this axis.</summary>
        public int CalcPosValue(double value) => (int)Math.Round(CalcPosValueD(value));
        public int CalcXPosValue(double value) => CalcPosValue(value);
        public int CalcYPosValue(double value) => CalcPosValue(value);

        /// <summary>Value at a pixel on this axis.</summary>
        public double CalcPosPoint(int pixel)
        {
            double mn, mx, s, e;
            GetRange(out mn, out mx);
            Span(out s, out e);
            double len = e - s;
            if (len == 0) return mn;
            double f = Flip ? (e - pixel) / len : (pixel - s) / len;
            if (logarithmic && mn > 0 && mx > 0)
                return Math.Exp(Math.Log(mn) + f * (Math.Log(mx) - Math.Log(mn)));
            return mn + f * (mx - mn);
        }

        // ---------------- labels ----------------

        internal static double NiceStep(double raw)
        {
            if (!(raw > 0) || double.IsInfinity(raw)) return 1;
            double mag = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            double n = raw / mag;
            double m = n <= 1 ? 1 : n <= 2 ? 2 : n <= 5 ? 5 : 10;
            return m * mag;
        }

        private static readonly double[] DateSteps =
        {
            1 / 86400000.0, 2 / 86400000.0, 5 / 86400000.0, 10 / 86400000.0, 20 / 86400000.0, 50 / 86400000.0,
            100 / 86400000.0, 200 / 86400000.0, 500 / 86400000.0,
            1 / 86400.0, 2 / 86400.0, 5 / 86400.0, 10 / 86400.0, 15 / 86400.0, 30 / 86400.0,
            1 / 1440.0, 2 / 1440.0, 5 / 1440.0, 10 / 1440.0, 15 / 1440.0, 30 / 1440.0,
            1 / 24.0, 2 / 24.0, 3 / 24.0, 6 / 24.0, 12 / 24.0,
            1, 2, 7, 14, 30, 61, 91, 182, 365
        };

        internal static double DateStep(double raw)
        {
            if (!(raw > 0) || double.IsInfinity(raw)) return 1;
            foreach (double s in DateSteps) if (s >= raw) return s;
            return NiceStep(raw / 365) * 365;
        }

        internal string FormatValue(double v, bool dateTime, double step)
        {
            if (dateTime)
            {
                if (v < -657434 || v > 2958465) return v.ToString(CultureInfo.CurrentCulture);
                string fmt = Labels.DateTimeFormat;
                if (string.IsNullOrEmpty(fmt))
                    fmt = step < 1 / 86400.0 ? "HH:mm:ss.fff" : step < 1 / 1440.0 ? "HH:mm:ss" : step < 1 ? "HH:mm" : "dd.MM.yyyy";
                try { return System.DateTime.FromOADate(v).ToString(fmt, CultureInfo.CurrentCulture); }
                catch { return System.DateTime.FromOADate(v).ToString(CultureInfo.CurrentCulture); }
            }
            try { return v.ToString(string.IsNullOrEmpty(Labels.ValueFormat) ? "G" : Labels.ValueFormat, CultureInfo.CurrentCulture); }
            catch { return v.ToString(CultureInfo.CurrentCulture); }
        }

        internal List<AxisLabel> ComputeLabels(double mn, double mx, double length, bool raiseEvent)
        {
            var result = new List<AxisLabel>();
            if (double.IsNaN(mn) || double.IsNaN(mx) || double.IsInfinity(mn) || double.IsInfinity(mx)) return result;
            if (mx < mn) { double t = mn; mn = mx; mx = t; }
            if (double.IsInfinity(mx - mn)) return result;
            length = Math.Abs(length);
            bool dt = IsDateTime;
            Font font = Labels.Font.DrawingFont;
            var values = new List<double>();
            double step;
            if (mx == mn)
            {
                values.Add(mn);
                step = 1;
            }
            else if (logarithmic && mn > 0)
            {
                int lo = (int)Math.Floor(Math.Log10(mn)), hi = (int)Math.Ceiling(Math.Log10(mx));
                int maxCount = Math.Max(1, (int)(length / (font.Height * 1.5 + 2)));
                int inc = Math.Max(1, (hi - lo + 1) / maxCount);
                for (int k = lo; k <= hi && values.Count < 200; k += inc)
                {
                    double v = Math.Pow(10, k);
                    if (v >= mn * (1 - 1e-9) && v <= mx * (1 + 1e-9)) values.Add(v);
                }
                step = 1;
            }
            else
            {
                double range = mx - mn;
                double spacing;
                if (horizontal || IsDepthAxis)
                {
                    double guess = dt ? DateStep(range / 10) : NiceStep(range / 10);
                    float w = Math.Max(TChart.Measure(FormatValue(mn, dt, guess), font).Width,
                                       TChart.Measure(FormatValue(mx, dt, guess), font).Width);
                    spacing = w * (1 + Math.Max(0, Labels.Separation) / 100.0) + 8;
                }
                else
                {
                    spacing = font.Height * (1.2 + Math.Max(0, Labels.Separation) / 100.0) + 4;
                }
                int maxCount = Math.Max(1, (int)(length / Math.Max(1, spacing)));
                step = dt ? DateStep(range / maxCount) : NiceStep(range / maxCount);
                if (increment > 0 && increment > step) step = increment;
                if (range / step > 1000) step = range / 1000;
                double start = Math.Ceiling(mn / step - 1e-9) * step;
                for (int i = 0; i <= 1000; i++)
                {
                    double v = start + i * step;
                    if (v > mx + step * 1e-9) break;
                    if (Math.Abs(v) < step * 1e-9) v = 0;
                    values.Add(v);
                }
            }
            foreach (double v in values)
            {
                string text = Labels.Visible ? FormatValue(v, dt, step) : "";
                if (raiseEvent && Labels.Visible && owner != null) text = owner.RaiseGetAxisLabel(this, text);
                result.Add(new AxisLabel { Value = v, Text = text });
            }
            return result;
        }

        /// <summary>Width in pixels of the widest label.</summary>
        public int MaxLabelsWidth()
        {
            if (!Labels.Visible) return 0;
            double mn, mx, s, e;
            GetRange(out mn, out mx);
            Span(out s, out e);
            return LabelsWidth(ComputeLabels(mn, mx, e - s, true));
        }

        internal int LabelsWidth(List<AxisLabel> labels)
        {
            float w = 0;
            Font f = Labels.Font.DrawingFont;
            foreach (var l in labels) w = Math.Max(w, TChart.Measure(l.Text, f).Width);
            return (int)Math.Ceiling(w);
        }

        /// <summary>Pixels the axis needs outside the chart rectangle (layout).</summary>
        internal int SpaceNeeded(double lengthHint)
        {
            if (!visible) return 0;
            int space = 2;
            if (Ticks.Visible) space += Ticks.Length;
            if (Labels.Visible)
            {
                if (horizontal) space += Labels.Font.DrawingFont.Height + 2;
                else
                {
                    double mn, mx;
                    RawRange(out mn, out mx);
                    space += LabelsWidth(ComputeLabels(mn, mx, lengthHint, true)) + 3;
                }
            }
            int t = Title.Thickness;
            if (t > 0) space += t + 4;
            return space;
        }

        // ---------------- drawing ----------------

        internal void DrawGrid(Graphics g, Rectangle r)
        {
            if (!visible || IsDepthAxis) return;
            if (!Grid.Visible && !MinorGrid.Visible) return;
            double mn, mx, s, e;
            GetRange(out mn, out mx);
            Span(out s, out e);
            var labels = ComputeLabels(mn, mx, e - s, false);
            double lo = Math.Min(s, e) - 0.5, hi = Math.Max(s, e) + 0.5;
            double depth = owner.Depth3D;
            using (var gp = Grid.CreatePen())
            using (var mp = MinorGrid.CreatePen())
            {
                for (int i = 0; i < labels.Count; i++)
                {
                    double p = CalcPosValueD(labels[i].Value);
                    if (Grid.Visible && p >= lo && p <= hi && (Grid.DrawEvery <= 1 || i % Grid.DrawEvery == 0))
                        GridLine(g, gp, r, p, depth);
                    if (MinorGrid.Visible && MinorTickCount > 0 && i + 1 < labels.Count)
                    {
                        double p2 = CalcPosValueD(labels[i + 1].Value);
                        for (int k = 1; k <= MinorTickCount; k++)
                        {
                            double pm = p + (p2 - p) * k / (MinorTickCount + 1);
                            if (pm >= lo && pm <= hi) GridLine(g, mp, r, pm, depth);
                        }
                    }
                }
            }
        }

        private void GridLine(Graphics g, Pen pen, Rectangle r, double p, double depth)
        {
            PointF a, b;
            if (horizontal) { a = owner.Project(p, r.Top, depth); b = owner.Project(p, r.Bottom, depth); }
            else { a = owner.Project(r.Left, p, depth); b = owner.Project(r.Right, p, depth); }
            g.DrawLine(pen, TChart.Safe(a), TChart.Safe(b));
        }

        internal void Draw(Graphics g, Rectangle r)
        {
            if (!visible) return;
            if (IsDepthAxis) { DrawDepth(g, r); return; }
            double mn, mx, s, e;
            GetRange(out mn, out mx);
            Span(out s, out e);
            double pos = PosAxisD;
            var labels = ComputeLabels(mn, mx, e - s, true);
            double lo = Math.Min(s, e) - 0.5, hi = Math.Max(s, e) + 0.5;
            int dir = horizontal ? (otherSide ? -1 : 1) : (otherSide ? 1 : -1);
            int tl = Ticks.Visible ? Ticks.Length : 0;
            Font font = Labels.Font.DrawingFont;

            Func<double, double, PointF> P = (along, across) =>
                horizontal ? owner.Project(along, across, 0) : owner.Project(across, along, 0);

            if (AxisPen.Visible)
                using (var pen = AxisPen.CreatePen())
                    g.DrawLine(pen, TChart.Safe(P(s, pos)), TChart.Safe(P(e, pos)));

            using (var tp = Ticks.CreatePen())
            using (var ip = TicksInner.CreatePen())
            using (var mp = MinorTicks.CreatePen())
            using (var lb = new SolidBrush(Labels.Font.Color))
            {
                int maxW = 0;
                for (int i = 0; i < labels.Count; i++)
                {
                    double p = CalcPosValueD(labels[i].Value);
                    if (p < lo || p > hi) continue;
                    if (Ticks.Visible && tl > 0) g.DrawLine(tp, TChart.Safe(P(p, pos)), TChart.Safe(P(p, pos + dir * tl)));
                    if (TicksInner.Visible && TicksInner.Length > 0)
                        g.DrawLine(ip, TChart.Safe(P(p, pos)), TChart.Safe(P(p, pos - dir * TicksInner.Length)));
                    if (MinorTicks.Visible && MinorTickCount > 0 && i + 1 < labels.Count)
                    {
                        double p2 = CalcPosValueD(labels[i + 1].Value);
                        for (int k = 1; k <= MinorTickCount; k++)
                        {
                            double pm = p + (p2 - p) * k / (MinorTickCount + 1);
                            if (pm >= lo && pm <= hi)
                                g.DrawLine(mp, TChart.Safe(P(pm, pos)), TChart.Safe(P(pm, pos + dir * MinorTicks.Length)));
                        }
                    }
                    if (!Labels.Visible || string.IsNullOrEmpty(labels[i].Text)) continue;
                    SizeF sz = g.MeasureString(labels[i].Text, font);
                    maxW = Math.Max(maxW, (int)Math.Ceiling(sz.Width));
                    PointF anchor = P(p, pos + dir * (tl + 2));
                    float x, y;
                    if (horizontal)
                    {
                        x = anchor.X - sz.Width / 2;
                        y = dir > 0 ? anchor.Y : anchor.Y - sz.Height;
                    }
                    else
                    {
                        x = dir < 0 ? anchor.X - sz.Width : anchor.X;
                        y = anchor.Y - sz.Height / 2;
                    }
                    g.DrawString(labels[i].Text, font, lb, x, y);
                }

                if (Title.Shown)
                {
                    int thick = Title.Thickness;
                    double labelSpace = Labels.Visible ? (horizontal ? font.Height + 2 : maxW + 3) : 0;
                    double across = pos + dir * (tl + 2 + labelSpace + 4 + thick / 2.0);
                    PointF c = P((s + e) / 2, across);
                    DrawRotated(g, Title.Text, Title.Font, c, Title.Angle);
                }
            }
        }

        private void DrawDepth(Graphics g, Rectangle r)
        {
            if (!owner.Aspect.View3D || owner.Depth3D <= 0) return;
            double mn, mx, s, e;
            GetRange(out mn, out mx);
            Span(out s, out e);
            double x = otherSide ? r.Left : r.Right, y = r.Bottom;
            Font font = Labels.Font.DrawingFont;
            if (AxisPen.Visible)
                using (var pen = AxisPen.CreatePen())
                    g.DrawLine(pen, TChart.Safe(owner.Project(x, y, s)), TChart.Safe(owner.Project(x, y, e)));
            var labels = ComputeLabels(mn, mx, Math.Abs(e - s) * 2, true);
            using (var tp = Ticks.CreatePen())
            using (var lb = new SolidBrush(Labels.Font.Color))
            {
                foreach (var l in labels)
                {
                    double p = CalcPosValueD(l.Value);
                    PointF a = owner.Project(x, y, p);
                    PointF b = owner.Project(x + (otherSide ? -Ticks.Length : Ticks.Length), y, p);
                    if (Ticks.Visible) g.DrawLine(tp, TChart.Safe(a), TChart.Safe(b));
                    if (Labels.Visible && !string.IsNullOrEmpty(l.Text))
                    {
                        SizeF sz = g.MeasureString(l.Text, font);
                        g.DrawString(l.Text, font, lb, otherSide ? b.X - sz.Width - 2 : b.X + 2, b.Y - sz.Height / 2);
                    }
                }
            }
            if (Title.Shown)
            {
                PointF c = owner.Project(x + (otherSide ? -1 : 1) * 40, y, (s + e) / 2);
                DrawRotated(g, Title.Text, Title.Font, c, 0);
            }
        }

        internal static void DrawRotated(Graphics g, string text, ChartFont font, PointF center, int angle)
        {
            Font f = font.DrawingFont;
            SizeF sz = g.MeasureString(text, f);
            var state = g.Save();
            try
            {
                g.TranslateTransform(center.X, center.Y);
                if (angle != 0) g.RotateTransform(-angle);
                using (var b = new SolidBrush(font.Color))
                    g.DrawString(text, f, b, -sz.Width / 2, -sz.Height / 2);
            }
            finally { g.Restore(state); }
        }

        public override string ToString()
        {
            string name = kind == AxisKind.Custom ? "Custom" : kind.ToString();
            return Title.Shown ? name + " (" + Title.Text.Replace("\n", " ") + ")" : name;
        }
    }

    /// <summary>The custom axes of a chart.</summary>
    public class CustomAxes : IEnumerable<Axis>
    {
        private readonly List<Axis> list = new List<Axis>();
        private readonly TChart chart;

        internal CustomAxes(TChart chart) { this.chart = chart; }

        public int Count => list.Count;
        public Axis this[int index] => list[index];

        public int Add(Axis axis)
        {
            if (axis == null) return -1;
            if (!list.Contains(axis))
            {
                axis.owner = chart;
                axis.kind = AxisKind.Custom;
                list.Add(axis);
                chart.DataChanged(true);
            }
            return list.IndexOf(axis);
        }

        public void Remove(Axis axis)
        {
            if (!list.Remove(axis)) return;
            foreach (Series s in chart.Series)
            {
                if (s.CustomVertAxis == axis) s.CustomVertAxis = null;
                if (s.CustomHorizAxis == axis) s.CustomHorizAxis = null;
            }
            chart.DataChanged(true);
        }

        public void Clear()
        {
            foreach (var a in list.ToArray()) Remove(a);
        }

        public int IndexOf(Axis axis) => list.IndexOf(axis);

        public IEnumerator<Axis> GetEnumerator() => ((IEnumerable<Axis>)list.ToArray()).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>All axes of a chart: Left, Top, Right, Bottom, Depth, DepthTop, then the custom ones.</summary>
    public class Axes : IEnumerable<Axis>
    {
        private readonly Axis[] standard;

        internal Axes(TChart chart)
        {
            Left = new Axis(chart, AxisKind.Left);
            Top = new Axis(chart, AxisKind.Top);
            Right = new Axis(chart, AxisKind.Right);
            Bottom = new Axis(chart, AxisKind.Bottom);
            Depth = new Axis(chart, AxisKind.Depth);
            DepthTop = new Axis(chart, AxisKind.DepthTop);
            standard = new[] { Left, Top, Right, Bottom, Depth, DepthTop };
            Custom = new CustomAxes(chart);
        }

        public Axis Left { get; }
        public Axis Top { get; }
        public Axis Right { get; }
        public Axis Bottom { get; }
        public Axis Depth { get; }
        public Axis DepthTop { get; }
        public CustomAxes Custom { get; }

        internal Axis[] Standard => standard;

        public bool Visible { get; set; } = true;

        public int Count => standard.Length + Custom.Count;

        public Axis this[int index] => index < standard.Length ? standard[index] : Custom[index - standard.Length];

        public IEnumerator<Axis> GetEnumerator()
        {
            foreach (var a in standard) yield return a;
            foreach (var a in Custom) yield return a;
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
