// Stand-in for the Steema TeeChart library, written for this project from the callers' needs only.
// Namespace Steema.TeeChart.Drawing: pens, brushes, fonts, the 3D drawing surface and PointDouble.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Steema.TeeChart.Drawing
{
    /// <summary>A line style: visibility, colour, width and dash settings.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ChartPen
    {
        public ChartPen() { }
        public ChartPen(Color color) { Color = color; }

        public bool Visible { get; set; } = true;
        public Color Color { get; set; } = Color.Black;
        private int width = 1;
        /// <summary>Set by the series that draws with the pen: redraws it.</summary>
        internal Action Changed;

        public int Width { get => width; set { width = value; Changed?.Invoke(); } }
        public DashStyle Style { get; set; } = DashStyle.Solid;
        public DashCap DashCap { get; set; } = DashCap.Flat;
        public LineCap EndCap { get; set; } = LineCap.Flat;
        public int DrawEvery { get; set; } = 1;
        public int Transparency { get; set; }

        /// <summary>Creates a GDI+ pen (caller disposes); colour may be overridden.</summary>
        public Pen CreatePen(Color? colorOverride = null)
        {
            Color c = colorOverride ?? Color;
            if (Transparency > 0 && Transparency <= 100)
                c = Color.FromArgb((int)(c.A * (100 - Transparency) / 100.0), c);
            var p = new Pen(c, Math.Max(1, Width));
            try
            {
                p.DashStyle = Style == DashStyle.Custom ? DashStyle.Solid : Style;
                p.DashCap = DashCap;
                p.EndCap = EndCap;
            }
            catch { }
            return p;
        }

        public override string ToString() => (Visible ? "" : "(hidden) ") + Color.Name + " " + Width + " " + Style;
    }

    /// <summary>Colour gradient settings (only stored; the stand-in fills plain colours).</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Gradient
    {
        public bool Visible { get; set; }
        public Color StartColor { get; set; } = Color.White;
        public Color EndColor { get; set; } = Color.Silver;
        public override string ToString() => Visible ? "Gradient" : "(none)";
    }

    /// <summary>A fill style.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ChartBrush
    {
        public ChartBrush() { }
        public ChartBrush(Color color) { Color = color; }
        public bool Visible { get; set; } = true;
        public Color Color { get; set; } = Color.White;
        public int Transparency { get; set; }
        public Gradient Gradient { get; set; } = new Gradient();

        internal Brush CreateBrush()
        {
            Color c = Color;
            if (Transparency > 0 && Transparency <= 100)
                c = Color.FromArgb((int)(c.A * (100 - Transparency) / 100.0), c);
            return new SolidBrush(c);
        }

        public override string ToString() => Color.Name;
    }

    /// <summary>A text font with colour.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ChartFont
    {
        private Font cached;
        private string cachedKey;

        public string Name { get; set; } = "Microsoft Sans Serif";
        public float Size { get; set; } = 8f;
        public bool Bold { get; set; }
        public bool Italic { get; set; }
        public bool Underline { get; set; }
        public bool Strikeout { get; set; }
        public Color Color { get; set; } = Color.Black;

        public FontStyle Style
        {
            get
            {
                FontStyle s = FontStyle.Regular;
                if (Bold) s |= FontStyle.Bold;
                if (Italic) s |= FontStyle.Italic;
                if (Underline) s |= FontStyle.Underline;
                if (Strikeout) s |= FontStyle.Strikeout;
                return s;
            }
            set
            {
                Bold = (value & FontStyle.Bold) != 0; Italic = (value & FontStyle.Italic) != 0;
                Underline = (value & FontStyle.Underline) != 0; Strikeout = (value & FontStyle.Strikeout) != 0;
            }
        }

        /// <summary>The GDI+ font for these settings (cached, owned by this object).</summary>
        [Browsable(false)]
        public Font DrawingFont
        {
            get
            {
                string key = Name + "|" + Size + "|" + (int)Style;
                if (cached == null || cachedKey != key)
                {
                    try { cached = new Font(Name, Size <= 0 ? 8f : Size, Style); }
                    catch { cached = new Font(FontFamily.GenericSansSerif, Size <= 0 ? 8f : Size, Style); }
                    cachedKey = key;
                }
                return cached;
            }
            set
            {
                if (value == null) return;
                Name = value.Name; Size = value.Size; Style = value.Style;
            }
        }

        public override string ToString() => Name + ", " + Size + "pt";
    }

    /// <summary>A point in axis values.</summary>
    public struct PointDouble
    {
        public double X;
        public double Y;
        public PointDouble(double x, double y) { X = x; Y = y; }
        public override string ToString() => "(" + X + "; " + Y + ")";
    }

    /// <summary>
    /// The drawing surface handed to paint events. Coordinates are chart pixels; the z coordinate
    /// is projected when the chart shows a 3D aspect.
    /// </summary>
    public class Graphics3D
    {
        private readonly TChart chart;
        private PointF current;
        private Pen cachedPen;
        private string cachedPenKey;

        internal Graphics3D(TChart chart) { this.chart = chart; }

        /// <summary>The GDI+ graphics while the chart paints; null otherwise.</summary>
        public Graphics Graphics { get; internal set; }
        public ChartPen Pen { get; set; } = new ChartPen();
        public ChartBrush Brush { get; set; } = new ChartBrush();

        internal void EndPaint()
        {
            Graphics = null;
            cachedPen?.Dispose();
            cachedPen = null;
            cachedPenKey = null;
        }

        private Pen CurrentPen()
        {
            string key = Pen.Color.ToArgb() + "|" + Pen.Width + "|" + Pen.Style + "|" + Pen.Transparency;
            if (cachedPen == null || key != cachedPenKey)
            {
                cachedPen?.Dispose();
                cachedPen = Pen.CreatePen();
                cachedPenKey = key;
            }
            return cachedPen;
        }

        public void MoveTo(int x, int y, int z) { current = chart.Project(x, y, z); }
        public void MoveTo(int x, int y) { MoveTo(x, y, 0); }
        public void MoveTo(Point p) { MoveTo(p.X, p.Y, 0); }

        public void LineTo(int x, int y, int z)
        {
            PointF p = chart.Project(x, y, z);
            if (Graphics != null && Pen.Visible)
            {
                try { Graphics.DrawLine(CurrentPen(), TChart.Safe(current), TChart.Safe(p)); } catch { }
            }
            current = p;
        }

        public void LineTo(int x, int y) { LineTo(x, y, 0); }
        public void LineTo(Point p) { LineTo(p.X, p.Y, 0); }

        public void Rectangle(Rectangle r) { Rectangle(r, 0); }

        public void Rectangle(Rectangle r, int z)
        {
            if (Graphics == null) return;
            PointF[] pts =
            {
                chart.Project(r.Left, r.Top, z), chart.Project(r.Right, r.Top, z),
                chart.Project(r.Right, r.Bottom, z), chart.Project(r.Left, r.Bottom, z)
            };
            if (Brush.Visible)
                using (var b = Brush.CreateBrush()) Graphics.FillPolygon(b, pts);
            if (Pen.Visible) Graphics.DrawPolygon(CurrentPen(), pts);
        }
    }
}
