// Stand-in for the Steema TeeChart library, written for this project from the callers' needs only.
// Namespace Steema.TeeChart: chart-wide settings objects, zoom/scroll, events, enums and helpers.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;

namespace Steema.TeeChart
{
    public enum LegendAlignments { Left, Right, Top, Bottom }
    public enum LegendStyles { Auto, Series, Values, LastValues, Palette }
    public enum PanelMarginUnits { Percent, Pixels }
    public enum ZoomDirections { Horizontal, Vertical, Both, None }
    public enum ScrollModes { None, Horizontal, Vertical, Both }

    public delegate void PaintChartEventHandler(object sender, Graphics3D g);
    public delegate void GetAxisLabelEventHandler(object sender, GetAxisLabelEventArgs e);
    public delegate void ChangeActiveEventHandler(object sender, NotifySeriesEventArgs e);

    public class GetAxisLabelEventArgs : EventArgs
    {
        public GetAxisLabelEventArgs(Series series, int valueIndex, string labelText)
        {
            Series = series; ValueIndex = valueIndex; LabelText = labelText;
        }
        public Series Series { get; }
        public int ValueIndex { get; }
        public string LabelText { get; set; }
    }

    public class NotifySeriesEventArgs : EventArgs
    {
        public NotifySeriesEventArgs(Series series) { Series = series; }
        public Series Series { get; }
    }

    /// <summary>Static texts used by the built-in dialogs.</summary>
    public static class Texts
    {
        public static string ChangeSeriesTitle = "Change Series Title";
        public static string NewSeriesTitle = "New Series Title:";
    }

    public static class Utils
    {
        public static Rectangle FromLTRB(int left, int top, int right, int bottom) => Rectangle.FromLTRB(left, top, right, bottom);
    }

    /// <summary>Chart-level view of a <see cref="TChart"/> (what tools and custom axes attach to).</summary>
    public class Chart
    {
        internal Chart(TChart parent) { Parent = parent; }

        public TChart Parent { get; }
        public Axes Axes => Parent.Axes;
        public SeriesCollection Series => Parent.Series;
        public Zoom Zoom => Parent.Zoom;
        /// <summary>The plot rectangle in control pixels (inside margins, titles, legend and axis labels).</summary>
        public Rectangle ChartRect => Parent.ChartRectInternal;
        public Series this[int index] => Parent.Series[index];
    }

    /// <summary>3D view settings.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Aspect
    {
        private readonly TChart chart;
        private bool view3D = true, orthogonal = true;
        private int chart3DPercent = 15, orthoAngle = 45, perspective = 15;
        private double rotation = 345, elevation = 345, zoom = 100, horizOffset, vertOffset;

        internal Aspect(TChart chart) { this.chart = chart; }

        private void Changed() { chart?.DataChanged(true); }

        public bool View3D { get => view3D; set { view3D = value; Changed(); } }
        public int Chart3DPercent { get => chart3DPercent; set { chart3DPercent = value; Changed(); } }
        public bool Orthogonal { get => orthogonal; set { orthogonal = value; Changed(); } }
        public int OrthoAngle { get => orthoAngle; set { orthoAngle = value; Changed(); } }
        public int Rotation { get => (int)Math.Round(rotation); set { rotation = value; Changed(); } }
        public double RotationFloat { get => rotation; set { rotation = value; Changed(); } }
        public int Elevation { get => (int)Math.Round(elevation); set { elevation = value; Changed(); } }
        public double ElevationFloat { get => elevation; set { elevation = value; Changed(); } }
        public int Perspective { get => perspective; set { perspective = value; Changed(); } }
        public int Zoom { get => (int)Math.Round(zoom); set { zoom = value; Changed(); } }
        public double ZoomFloat { get => zoom; set { zoom = value; Changed(); } }
        public int HorizOffset { get => (int)Math.Round(horizOffset); set { horizOffset = value; Changed(); } }
        public double HorizOffsetFloat { get => horizOffset; set { horizOffset = value; Changed(); } }
        public int VertOffset { get => (int)Math.Round(vertOffset); set { vertOffset = value; Changed(); } }
        public double VertOffsetFloat { get => vertOffset; set { vertOffset = value; Changed(); } }
        public SmoothingMode SmoothingMode { get; set; } = SmoothingMode.HighSpeed;

        public override string ToString() => View3D ? "3D" : "2D";
    }

    /// <summary>A text block (chart header or footer).</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Title
    {
        private string text = "";
        /// <summary>
        /// No setter of this class repaints the chart, since a Title here holds no chart reference,
        /// unlike TeeChart, where changing a header or footer redraws the chart.
        /// </summary>
        public bool Visible { get; set; } = true;
        public string Text { get => text; set => text = value ?? ""; }
        public string[] Lines
        {
            get => text.Length == 0 ? new string[0] : text.Split('\n');
            set => text = value == null ? "" : string.Join("\n", value);
        }
        public ChartFont Font { get; set; } = new ChartFont { Size = 10, Color = Color.Navy };
        public ChartBrush Brush { get; set; } = new ChartBrush { Visible = false };
        public bool Transparent { get; set; } = true;
        public StringAlignment Alignment { get; set; } = StringAlignment.Center;
        public override string ToString() => text;
    }

    /// <summary>The series legend.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Legend
    {
        private bool visible = true;
        /// <summary>Set by the chart that shows the legend: redraws it.</summary>
        internal Action Changed;

        /// <summary>
        /// Only Visible calls Changed, so setting Font, Alignment, LegendStyle, Brush, Pen or
        /// Transparent does not redraw the legend in this stub, unlike TeeChart, where these
        /// changes repaint the chart.
        /// </summary>
        public bool Visible { get => visible; set { visible = value; Changed?.Invoke(); } }
        public ChartFont Font { get; set; } = new ChartFont();
        public LegendAlignments Alignment { get; set; } = LegendAlignments.Right;
        public LegendStyles LegendStyle { get; set; } = LegendStyles.Auto;
        public ChartBrush Brush { get; set; } = new ChartBrush(Color.White);
        public ChartPen Pen { get; set; } = new ChartPen(Color.Black);
        public bool Transparent { get; set; }
        public override string ToString() => Visible ? Alignment.ToString() : "(hidden)";
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class BevelStyle
    {
        public Color ColorTwo { get; set; } = Color.Gray;
        public string StringColorTwo { get => ColorTwo.ToArgb().ToString("X8"); set { try { ColorTwo = Color.FromArgb(Convert.ToInt32(value, 16)); } catch { } } }
    }

    /// <summary>The chart background panel and its margins.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class TeePanel
    {
        public PanelMarginUnits MarginUnits { get; set; } = PanelMarginUnits.Percent;
        public int MarginLeft { get; set; } = 3;
        public int MarginRight { get; set; } = 3;
        public int MarginTop { get; set; } = 4;
        public int MarginBottom { get; set; } = 4;
        public BevelStyle Bevel { get; set; } = new BevelStyle();
        public ChartBrush Brush { get; set; } = new ChartBrush(Color.White);
        public ChartPen Pen { get; set; } = new ChartPen { Visible = false };
        public Color Color { get => Brush.Color; set => Brush.Color = value; }
        public override string ToString() => MarginUnits + " " + MarginLeft + "," + MarginTop + "," + MarginRight + "," + MarginBottom;
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Wall
    {
        public bool Visible { get; set; } = true;
        public ChartBrush Brush { get; set; } = new ChartBrush(Color.White);
        public ChartPen Pen { get; set; } = new ChartPen(Color.Gray);
        public Color Color { get => Brush.Color; set => Brush.Color = value; }
        public bool Transparent { get; set; }
        public override string ToString() => Visible ? Color.Name : "(hidden)";
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Walls
    {
        public Wall Back { get; set; } = new Wall();
        public Wall Bottom { get; set; } = new Wall { Color = Color.FromArgb(240, 240, 240) };
        public Wall Left { get; set; } = new Wall { Color = Color.FromArgb(245, 245, 245) };
        public Wall Right { get; set; } = new Wall { Visible = false };
        public bool Visible { get; set; } = true;
        public override string ToString() => "Walls";
    }

    /// <summary>Zoom and scroll rectangle in pixels (public fields as the callers read them).</summary>
    public class ZoomScroll
    {
        internal readonly TChart chart;
        public int x0, y0, x1, y1;

        internal ZoomScroll(TChart chart) { this.chart = chart; }

        /// <summary>True while the user drags a zoom (or scroll) rectangle.</summary>
        public bool Active { get; set; }
    }

    /// <summary>Mouse zoom settings and commands.</summary>
    public class Zoom : ZoomScroll
    {
        internal Zoom(TChart chart) : base(chart) { }

        public bool Allow { get; set; } = true;
        public ZoomDirections Direction { get; set; } = ZoomDirections.Both;
        public MouseButtons MouseButton { get; set; } = MouseButtons.Left;
        /// <summary>Minimum drag size in pixels for a mouse zoom.</summary>
        public int MinPixels { get; set; } = 8;
        public ChartPen Pen { get; set; } = new ChartPen(Color.Black) { Style = DashStyle.Dash };

        /// <summary>Starts a mouse zoom at (x, y); the mouse-up ends it.</summary>
        public void Activate(int x, int y)
        {
            x0 = x1 = x;
            y0 = y1 = y;
            Active = true;
        }

        /// <summary>Zooms the standard axes to a pixel rectangle and raises TChart.Zoomed.</summary>
        public void ZoomRect(Rectangle r) => chart.DoZoom(r);

        /// <summary>Restores the axes as they were before the first zoom and raises TChart.UndoneZoom.</summary>
        public void Undo() => chart.UndoZoom();
    }

    /// <summary>Mouse panning settings.</summary>
    public class Scroll : ZoomScroll
    {
        internal Scroll(TChart chart) : base(chart) { }
        public ScrollModes Allow { get; set; } = ScrollModes.Both;
        public MouseButtons MouseButton { get; set; } = MouseButtons.Right;
    }
}
