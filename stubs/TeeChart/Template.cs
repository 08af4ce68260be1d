// Stand-in for the Steema TeeChart library, written for this project from the callers' needs only.
// Export / Import: chart templates in this stand-in's own XML format, and picture export.
// (Files written by the original library cannot be read; files written here round-trip.)
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;

namespace Steema.TeeChart
{
    public class Export
    {
        internal Export(TChart chart)
        {
            Template = new TemplateExport(chart);
            Image = new ImageExport(chart);
        }

        public TemplateExport Template { get; }
        public ImageExport Image { get; }
    }

    public class Import
    {
        internal Import(TChart chart) { Template = new TemplateImport(chart); }
        public TemplateImport Template { get; }
    }

    /// <summary>Picture export of a chart.</summary>
    public class ImageExport
    {
        internal ImageExport(TChart chart)
        {
            PNG = new ImageExportFormat(chart, ImageFormat.Png);
            JPEG = new ImageExportFormat(chart, ImageFormat.Jpeg);
            Bitmap = new ImageExportFormat(chart, ImageFormat.Bmp);
        }

        public ImageExportFormat PNG { get; }
        public ImageExportFormat JPEG { get; }
        public ImageExportFormat Bitmap { get; }
    }

    public class ImageExportFormat
    {
        private readonly TChart chart;
        private readonly ImageFormat format;

        internal ImageExportFormat(TChart chart, ImageFormat format)
        {
            this.chart = chart;
            this.format = format;
        }

        /// <summary>Picture size; 0 uses the control size.</summary>
        public int Width { get; set; }
        public int Height { get; set; }

        public System.Drawing.Bitmap Render()
        {
            int w = Width > 0 ? Width : Math.Max(1, chart.Width);
            int h = Height > 0 ? Height : Math.Max(1, chart.Height);
            var bmp = new System.Drawing.Bitmap(w, h);
            using (var g = Graphics.FromImage(bmp)) chart.Draw(g, new Rectangle(0, 0, w, h));
            return bmp;
        }

        public void Save(string fileName)
        {
            using (var bmp = Render()) bmp.Save(TemplateFiles.ForWrite(fileName), format);
        }

        public void Save(Stream stream)
        {
            using (var bmp = Render()) bmp.Save(stream, format);
        }
    }

    internal static class TemplateFiles
    {
        // The callers build paths with backslashes; on Unix use the '/' form when that is where the
        // folder or file really is.
        internal static string ForWrite(string path)
        {
            // On Windows, for a null path, or for a path with no backslash, the name is passed on
            // unchanged, as the library itself does with any file name; only on Unix does this
            // stub rewrite it. Example: "out\chart.png" becomes "out/chart.png" when a folder
            // "out" exists under the current directory. Otherwise the original string is kept, and
            // the file is created under a name that itself contains the backslash.
            if (Path.DirectorySeparatorChar == '\\' || path == null || path.IndexOf('\\') < 0) return path;
            string alt = path.Replace('\\', '/');
            string dir = Path.GetDirectoryName(alt);
            if (string.IsNullOrEmpty(dir) || Directory.Exists(dir)) return alt;
            return path;
        }

        internal static string ForRead(string path)
        {
            // Reading also passes the name on unchanged on Windows, as the library does. On Unix
            // the name as given wins whenever that file exists, and the slash form is tried only
            // after it. For example, "data\a.xml" opens "data/a.xml" only if no file is literally
            // named "data\a.xml". If neither file exists, the original name reaches FileStream,
            // which throws FileNotFoundException.
            if (Path.DirectorySeparatorChar == '\\' || path == null || File.Exists(path)) return path;
            string alt = path.Replace('\\', '/');
            return File.Exists(alt) ? alt : path;
        }
    }

    /// <summary>Saves the chart settings (and optionally its data) to a file.</summary>
    public class TemplateExport
    {
        private readonly TChart chart;
        internal TemplateExport(TChart chart) { this.chart = chart; }

        /// <summary>Also store the series points.</summary>
        public bool IncludeData { get; set; } = true;

        public void Save(string fileName)
        {
            using (var fs = new FileStream(TemplateFiles.ForWrite(fileName), FileMode.Create, FileAccess.Write))
                Save(fs);
        }

        public void Save(Stream stream)
        {
            TemplateXml.Write(chart, IncludeData).Save(stream);
        }
    }

    /// <summary>Loads a file written by <see cref="TemplateExport"/>; replaces series and custom axes.</summary>
    public class TemplateImport
    {
        private readonly TChart chart;
        internal TemplateImport(TChart chart) { this.chart = chart; }

        public void Load(string fileName)
        {
            using (var fs = new FileStream(TemplateFiles.ForRead(fileName), FileMode.Open, FileAccess.Read))
                Load(fs);
        }

        public void Load(Stream stream)
        {
            var doc = new XmlDocument();
            doc.Load(stream);
            TemplateXml.Read(chart, doc);
        }
    }

    internal static class TemplateXml
    {
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        private static readonly string[] StandardNames = { "Left", "Top", "Right", "Bottom", "Depth", "DepthTop" };

        // ---------------- writing ----------------

        internal static XmlDocument Write(TChart c, bool includeData)
        {
            var doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
            XmlElement root = doc.CreateElement("ChartTemplate");
            root.SetAttribute("format", "TeeChartStandIn");
            root.SetAttribute("version", "1");
            root.SetAttribute("includeData", includeData ? "true" : "false");
            doc.AppendChild(root);

            XmlElement a = Child(root, "Aspect");
            Attr(a, "View3D", c.Aspect.View3D); Attr(a, "Chart3DPercent", c.Aspect.Chart3DPercent);
            Attr(a, "Orthogonal", c.Aspect.Orthogonal); Attr(a, "OrthoAngle", c.Aspect.OrthoAngle);
            Attr(a, "Rotation", c.Aspect.RotationFloat); Attr(a, "Elevation", c.Aspect.ElevationFloat);
            Attr(a, "Perspective", c.Aspect.Perspective); Attr(a, "Zoom", c.Aspect.ZoomFloat);
            Attr(a, "HorizOffset", c.Aspect.HorizOffsetFloat); Attr(a, "VertOffset", c.Aspect.VertOffsetFloat);
            Attr(a, "SmoothingMode", c.Aspect.SmoothingMode);

            WriteTitle(Child(root, "Header"), c.Header);
            WriteTitle(Child(root, "Footer"), c.Footer);

            XmlElement lg = Child(root, "Legend");
            Attr(lg, "Visible", c.Legend.Visible); Attr(lg, "Alignment", c.Legend.Alignment);
            Attr(lg, "LegendStyle", c.Legend.LegendStyle); Attr(lg, "Transparent", c.Legend.Transparent);
            WriteFont(lg, "Font", c.Legend.Font); WriteBrush(lg, "Brush", c.Legend.Brush); WritePen(lg, "Pen", c.Legend.Pen);

            XmlElement p = Child(root, "Panel");
            Attr(p, "MarginUnits", c.Panel.MarginUnits); Attr(p, "MarginLeft", c.Panel.MarginLeft);
            Attr(p, "MarginRight", c.Panel.MarginRight); Attr(p, "MarginTop", c.Panel.MarginTop);
            Attr(p, "MarginBottom", c.Panel.MarginBottom);
            Attr(p, "BevelColorTwo", c.Panel.Bevel.ColorTwo);
            WriteBrush(p, "Brush", c.Panel.Brush); WritePen(p, "Pen", c.Panel.Pen);

            XmlElement w = Child(root, "Walls");
            Attr(w, "Visible", c.Walls.Visible);
            WriteWall(w, "Back", c.Walls.Back); WriteWall(w, "Bottom", c.Walls.Bottom);
            WriteWall(w, "Left", c.Walls.Left); WriteWall(w, "Right", c.Walls.Right);

            XmlElement z = Child(root, "Zoom");
            Attr(z, "Allow", c.Zoom.Allow); Attr(z, "Direction", c.Zoom.Direction); Attr(z, "MouseButton", c.Zoom.MouseButton);
            XmlElement sc = Child(root, "Panning");
            Attr(sc, "Allow", c.Panning.Allow); Attr(sc, "MouseButton", c.Panning.MouseButton);

            XmlElement axes = Child(root, "Axes");
            Attr(axes, "Visible", c.Axes.Visible);
            for (int i = 0; i < c.Axes.Count; i++)
            {
                Axis ax = c.Axes[i];
                XmlElement e = Child(axes, "Axis");
                e.SetAttribute("Kind", i < StandardNames.Length ? StandardNames[i] : "Custom");
                WriteAxis(e, ax);
            }

            XmlElement list = Child(root, "SeriesList");
            foreach (Series s in c.Series)
            {
                XmlElement e = Child(list, "Series");
                e.SetAttribute("Type", s.GetType().Name);
                Attr(e, "Title", s.Title); Attr(e, "Active", s.Active); Attr(e, "Color", s.Color);
                Attr(e, "ColorEach", s.ColorEach); Attr(e, "Transparency", s.Transparency);
                Attr(e, "ShowInLegend", s.ShowInLegend);
                Attr(e, "VertAxis", s.VertAxis);
                Attr(e, "CustomVertAxis", s.CustomVertAxis == null ? -1 : c.Axes.Custom.IndexOf(s.CustomVertAxis));
                Attr(e, "CustomHorizAxis", s.CustomHorizAxis == null ? -1 : c.Axes.Custom.IndexOf(s.CustomHorizAxis));
                if (s is FastLine fl)
                {
                    Attr(e, "DrawAllPoints", fl.DrawAllPoints); Attr(e, "TreatNulls", fl.TreatNulls);
                }
                if (s is Points3D p3) { WritePointer(e, p3.Pointer); WritePen(e, "LinePen", p3.LinePen); }
                if (s is BaseLine bl) WritePen(e, "LinePen", bl.LinePen);
                WriteValues(e, s.XValues, includeData);
                WriteValues(e, s.YValues, includeData);
                if (s.ZValues != null) WriteValues(e, s.ZValues, includeData);
            }
            return doc;
        }

        private static void WriteTitle(XmlElement e, Title t)
        {
            Attr(e, "Visible", t.Visible); Attr(e, "Text", t.Text); Attr(e, "Transparent", t.Transparent);
            Attr(e, "Alignment", t.Alignment);
            WriteFont(e, "Font", t.Font); WriteBrush(e, "Brush", t.Brush);
        }

        private static void WriteWall(XmlElement parent, string name, Wall wall)
        {
            XmlElement e = Child(parent, name);
            Attr(e, "Visible", wall.Visible); Attr(e, "Transparent", wall.Transparent);
            WriteBrush(e, "Brush", wall.Brush); WritePen(e, "Pen", wall.Pen);
        }

        private static void WriteAxis(XmlElement e, Axis ax)
        {
            Attr(e, "Horizontal", ax.Horizontal); Attr(e, "OtherSide", ax.OtherSide); Attr(e, "Visible", ax.Visible);
            Attr(e, "AutomaticMinimum", ax.AutomaticMinimum); Attr(e, "AutomaticMaximum", ax.AutomaticMaximum);
            Attr(e, "Minimum", ax.Minimum); Attr(e, "Maximum", ax.Maximum);
            Attr(e, "MinimumRound", ax.MinimumRound); Attr(e, "MaximumRound", ax.MaximumRound);
            Attr(e, "MinimumOffset", ax.MinimumOffset); Attr(e, "MaximumOffset", ax.MaximumOffset);
            Attr(e, "Inverted", ax.Inverted); Attr(e, "Logarithmic", ax.Logarithmic); Attr(e, "Increment", ax.Increment);
            Attr(e, "PositionUnits", ax.PositionUnits); Attr(e, "RelativePosition", ax.RelativePosition);
            Attr(e, "StartPosition", ax.StartPosition); Attr(e, "EndPosition", ax.EndPosition);
            Attr(e, "MinorTickCount", ax.MinorTickCount);
            WritePen(e, "AxisPen", ax.AxisPen); WritePen(e, "Grid", ax.Grid); WritePen(e, "MinorGrid", ax.MinorGrid);
            WritePen(e, "Ticks", ax.Ticks); WritePen(e, "TicksInner", ax.TicksInner); WritePen(e, "MinorTicks", ax.MinorTicks);
            XmlElement l = Child(e, "Labels");
            Attr(l, "Visible", ax.Labels.Visible); Attr(l, "ValueFormat", ax.Labels.ValueFormat);
            Attr(l, "DateTimeFormat", ax.Labels.DateTimeFormat); Attr(l, "Separation", ax.Labels.Separation);
            Attr(l, "RoundFirstLabel", ax.Labels.RoundFirstLabel);
            WriteFont(l, "Font", ax.Labels.Font);
            XmlElement t = Child(e, "Title");
            Attr(t, "Visible", ax.Title.Visible); Attr(t, "Text", ax.Title.Text); Attr(t, "Angle", ax.Title.Angle);
            WriteFont(t, "Font", ax.Title.Font); WritePen(t, "Pen", ax.Title.Pen);
        }

        private static void WritePointer(XmlElement parent, SeriesPointer p)
        {
            XmlElement e = Child(parent, "Pointer");
            Attr(e, "Visible", p.Visible); Attr(e, "Style", p.Style); Attr(e, "HorizSize", p.HorizSize); Attr(e, "VertSize", p.VertSize);
            WriteBrush(e, "Brush", p.Brush); WritePen(e, "Pen", p.Pen);
        }

        private static void WriteValues(XmlElement parent, ValueList v, bool includeData)
        {
            XmlElement e = Child(parent, "Values");
            Attr(e, "Name", v.Name); Attr(e, "DateTime", v.DateTime); Attr(e, "Order", v.Order); Attr(e, "DataMember", v.DataMember);
            if (!includeData) return;
            Attr(e, "Count", v.Count);
            var bytes = new byte[v.Count * 8];
            Buffer.BlockCopy(v.Value, 0, bytes, 0, bytes.Length);
            e.InnerText = Convert.ToBase64String(bytes);
        }

        private static void WritePen(XmlElement parent, string name, ChartPen p)
        {
            if (p == null) return;
            XmlElement e = Child(parent, name);
            Attr(e, "Visible", p.Visible); Attr(e, "Color", p.Color); Attr(e, "Width", p.Width); Attr(e, "Style", p.Style);
            Attr(e, "DashCap", p.DashCap); Attr(e, "EndCap", p.EndCap); Attr(e, "DrawEvery", p.DrawEvery);
            Attr(e, "Transparency", p.Transparency);
            if (p is TicksPen tp) Attr(e, "Length", tp.Length);
        }

        private static void WriteBrush(XmlElement parent, string name, ChartBrush b)
        {
            if (b == null) return;
            XmlElement e = Child(parent, name);
            Attr(e, "Visible", b.Visible); Attr(e, "Color", b.Color); Attr(e, "Transparency", b.Transparency);
            Attr(e, "GradientVisible", b.Gradient.Visible); Attr(e, "GradientStart", b.Gradient.StartColor);
            Attr(e, "GradientEnd", b.Gradient.EndColor);
        }

        private static void WriteFont(XmlElement parent, string name, ChartFont f)
        {
            if (f == null) return;
            XmlElement e = Child(parent, name);
            Attr(e, "Name", f.Name); Attr(e, "Size", f.Size); Attr(e, "Style", (int)f.Style); Attr(e, "Color", f.Color);
        }

        private static XmlElement Child(XmlElement parent, string name)
        {
            XmlElement e = parent.OwnerDocument.CreateElement(name);
            parent.AppendChild(e);
            return e;
        }

        private static void Attr(XmlElement e, string name, object value)
        {
            string s;
            switch (value)
            {
                case null: s = ""; break;
                case bool b: s = b ? "true" : "false"; break;
                case double d: s = d.ToString("R", Inv); break;
                case float f: s = f.ToString("R", Inv); break;
                case Color c: s = c.IsEmpty ? "" : "#" + c.ToArgb().ToString("X8"); break;
                case IFormattable fm: s = fm.ToString(null, Inv); break;
                default: s = value.ToString(); break;
            }
            e.SetAttribute(name, s);
        }

        // ---------------- reading ----------------

        internal static void Read(TChart c, XmlDocument doc)
        {
            XmlElement root = doc.DocumentElement;
            if (root == null || root.Name != "ChartTemplate")
                throw new InvalidDataException("Not a chart template written by this chart library.");

            c.AutoRepaint = false;
            try
            {
                XmlElement a = El(root, "Aspect");
                if (a != null)
                {
                    c.Aspect.View3D = B(a, "View3D", c.Aspect.View3D);
                    c.Aspect.Chart3DPercent = I(a, "Chart3DPercent", c.Aspect.Chart3DPercent);
                    c.Aspect.Orthogonal = B(a, "Orthogonal", c.Aspect.Orthogonal);
                    c.Aspect.OrthoAngle = I(a, "OrthoAngle", c.Aspect.OrthoAngle);
                    c.Aspect.RotationFloat = D(a, "Rotation", c.Aspect.RotationFloat);
                    c.Aspect.ElevationFloat = D(a, "Elevation", c.Aspect.ElevationFloat);
                    c.Aspect.Perspective = I(a, "Perspective", c.Aspect.Perspective);
                    c.Aspect.ZoomFloat = D(a, "Zoom", c.Aspect.ZoomFloat);
                    c.Aspect.HorizOffsetFloat = D(a, "HorizOffset", c.Aspect.HorizOffsetFloat);
                    c.Aspect.VertOffsetFloat = D(a, "VertOffset", c.Aspect.VertOffsetFloat);
                    c.Aspect.SmoothingMode = En(a, "SmoothingMode", c.Aspect.SmoothingMode);
                }
                c.Header = ReadTitle(El(root, "Header"), c.Header);
                c.Footer = ReadTitle(El(root, "Footer"), c.Footer);

                XmlElement lg = El(root, "Legend");
                if (lg != null)
                {
                    var l = new Legend
                    {
                        Visible = B(lg, "Visible", true), Alignment = En(lg, "Alignment", LegendAlignments.Right),
                        LegendStyle = En(lg, "LegendStyle", LegendStyles.Auto), Transparent = B(lg, "Transparent", false)
                    };
                    l.Font = ReadFont(El(lg, "Font"), l.Font); l.Brush = ReadBrush(El(lg, "Brush"), l.Brush); l.Pen = ReadPen(El(lg, "Pen"), l.Pen);
                    c.Legend = l;
                }

                XmlElement p = El(root, "Panel");
                if (p != null)
                {
                    var panel = new TeePanel
                    {
                        MarginUnits = En(p, "MarginUnits", PanelMarginUnits.Percent), MarginLeft = I(p, "MarginLeft", 3),
                        MarginRight = I(p, "MarginRight", 3), MarginTop = I(p, "MarginTop", 4), MarginBottom = I(p, "MarginBottom", 4)
                    };
                    panel.Bevel.ColorTwo = C(p, "BevelColorTwo", panel.Bevel.ColorTwo);
                    panel.Brush = ReadBrush(El(p, "Brush"), panel.Brush);
                    panel.Pen = ReadPen(El(p, "Pen"), panel.Pen);
                    c.Panel = panel;
                }

                XmlElement w = El(root, "Walls");
                if (w != null)
                {
                    var walls = new Walls { Visible = B(w, "Visible", true) };
                    walls.Back = ReadWall(El(w, "Back"), walls.Back);
                    walls.Bottom = ReadWall(El(w, "Bottom"), walls.Bottom);
                    walls.Left = ReadWall(El(w, "Left"), walls.Left);
                    walls.Right = ReadWall(El(w, "Right"), walls.Right);
                    c.Walls = walls;
                }

                XmlElement z = El(root, "Zoom");
                if (z != null)
                {
                    c.Zoom.Allow = B(z, "Allow", true);
                    c.Zoom.Direction = En(z, "Direction", ZoomDirections.Both);
                    c.Zoom.MouseButton = En(z, "MouseButton", MouseButtons.Left);
                }
                XmlElement sc = El(root, "Panning");
                if (sc != null)
                {
                    c.Panning.Allow = En(sc, "Allow", ScrollModes.Both);
                    c.Panning.MouseButton = En(sc, "MouseButton", MouseButtons.Right);
                }

                // Series first go away (they reference custom axes), then the custom axes.
                c.Series.Clear();
                c.Axes.Custom.Clear();
                c.ResetZoomState();

                XmlElement axes = El(root, "Axes");
                var axisElements = new List<XmlElement>();
                if (axes != null)
                {
                    c.Axes.Visible = B(axes, "Visible", true);
                    foreach (XmlNode n in axes.ChildNodes)
                    {
                        if (!(n is XmlElement e) || e.Name != "Axis") continue;
                        string kind = e.GetAttribute("Kind");
                        int idx = Array.IndexOf(StandardNames, kind);
                        Axis ax;
                        if (idx >= 0) ax = c.Axes.Standard[idx];
                        else
                        {
                            ax = new Axis(B(e, "Horizontal", false), B(e, "OtherSide", false), c.Chart);
                            c.Axes.Custom.Add(ax);
                        }
                        axisElements.Add(e);
                        ReadAxis(e, ax);
                    }
                }

                XmlElement list = El(root, "SeriesList");
                if (list != null)
                {
                    foreach (XmlNode n in list.ChildNodes)
                    {
                        if (!(n is XmlElement e) || e.Name != "Series") continue;
                        Series s = CreateSeries(e.GetAttribute("Type"));
                        s.BeginUpdate();
                        ReadValuesInto(e, s);
                        c.Series.Add(s);
                        s.Title = S(e, "Title", "");
                        s.Color = C(e, "Color", s.Color);
                        s.ColorEach = B(e, "ColorEach", false);
                        s.Transparency = I(e, "Transparency", 0);
                        s.ShowInLegend = B(e, "ShowInLegend", true);
                        int cv = I(e, "CustomVertAxis", -1), ch = I(e, "CustomHorizAxis", -1);
                        s.CustomVertAxis = cv >= 0 && cv < c.Axes.Custom.Count ? c.Axes.Custom[cv] : null;
                        s.CustomHorizAxis = ch >= 0 && ch < c.Axes.Custom.Count ? c.Axes.Custom[ch] : null;
                        s.VertAxis = En(e, "VertAxis", VerticalAxis.Left);
                        if (s is FastLine fl)
                        {
                            fl.DrawAllPoints = B(e, "DrawAllPoints", true);
                            fl.TreatNulls = En(e, "TreatNulls", TreatNullsStyle.Skip);
                        }
                        if (s is Points3D p3) { ReadPointer(El(e, "Pointer"), p3.Pointer); p3.LinePen = ReadPen(El(e, "LinePen"), p3.LinePen); }
                        if (s is BaseLine bl) bl.LinePen = ReadPen(El(e, "LinePen"), bl.LinePen);
                        s.Active = B(e, "Active", true);
                        s.EndUpdate();
                    }
                }

                // Axis ranges are restored after the series exist: switching automatic scaling off
                // keeps the stored values, not ones computed from the data.
                for (int i = 0; i < axisElements.Count && i < c.Axes.Count; i++)
                {
                    XmlElement e = axisElements[i];
                    Axis ax = c.Axes[i];
                    bool autoMin = B(e, "AutomaticMinimum", true), autoMax = B(e, "AutomaticMaximum", true);
                    ax.AutomaticMinimum = true;
                    ax.AutomaticMaximum = true;
                    ax.Minimum = D(e, "Minimum", 0);
                    ax.Maximum = D(e, "Maximum", 0);
                    if (!autoMin || !autoMax)
                    {
                        double mn = D(e, "Minimum", 0), mx = D(e, "Maximum", 0);
                        ax.AutomaticMinimum = autoMin;
                        ax.AutomaticMaximum = autoMax;
                        if (!autoMin) ax.Minimum = mn;
                        if (!autoMax) ax.Maximum = mx;
                    }
                }
            }
            finally
            {
                c.AutoRepaint = true;
                c.SeriesListChanged();
            }
        }

        private static Series CreateSeries(string type)
        {
            switch (type)
            {
                case "FastLine": return new FastLine();
                case "Points3D": return new Points3D();
                case "BaseLine": return new BaseLine();
                default:
                    Type t = typeof(Series).Assembly.GetType("Steema.TeeChart.Styles." + type);
                    if (t != null && typeof(Series).IsAssignableFrom(t)) return (Series)Activator.CreateInstance(t);
                    return new FastLine();
            }
        }

        private static void ReadAxis(XmlElement e, Axis ax)
        {
            if (ax.IsCustom()) ax.Horizontal = B(e, "Horizontal", ax.Horizontal);
            ax.OtherSide = B(e, "OtherSide", ax.OtherSide);
            ax.Visible = B(e, "Visible", ax.Visible);
            ax.MinimumRound = B(e, "MinimumRound", false); ax.MaximumRound = B(e, "MaximumRound", false);
            ax.MinimumOffset = I(e, "MinimumOffset", 0); ax.MaximumOffset = I(e, "MaximumOffset", 0);
            ax.Inverted = B(e, "Inverted", false); ax.Logarithmic = B(e, "Logarithmic", false);
            ax.Increment = D(e, "Increment", 0);
            ax.PositionUnits = En(e, "PositionUnits", PositionUnits.Percent);
            ax.RelativePosition = D(e, "RelativePosition", 0);
            ax.StartPosition = D(e, "StartPosition", 0); ax.EndPosition = D(e, "EndPosition", 100);
            ax.MinorTickCount = I(e, "MinorTickCount", 3);
            ax.AxisPen = ReadPen(El(e, "AxisPen"), ax.AxisPen);
            ax.Grid = ReadPen(El(e, "Grid"), ax.Grid);
            ax.MinorGrid = ReadPen(El(e, "MinorGrid"), ax.MinorGrid);
            ax.Ticks = (TicksPen)ReadPen(El(e, "Ticks"), ax.Ticks);
            ax.TicksInner = (TicksPen)ReadPen(El(e, "TicksInner"), ax.TicksInner);
            ax.MinorTicks = (TicksPen)ReadPen(El(e, "MinorTicks"), ax.MinorTicks);
            XmlElement l = El(e, "Labels");
            if (l != null)
            {
                var labels = new AxisLabels
                {
                    Visible = B(l, "Visible", true), ValueFormat = S(l, "ValueFormat", "#,##0.###"),
                    DateTimeFormat = S(l, "DateTimeFormat", ""), Separation = I(l, "Separation", 10),
                    RoundFirstLabel = B(l, "RoundFirstLabel", true)
                };
                labels.Font = ReadFont(El(l, "Font"), labels.Font);
                labels.Axis = ax;
                ax.Labels = labels;
            }
            XmlElement t = El(e, "Title");
            if (t != null)
            {
                ax.Title.Visible = B(t, "Visible", true);
                ax.Title.Text = S(t, "Text", "");
                ax.Title.Angle = I(t, "Angle", ax.Title.Angle);
                ax.Title.Font = ReadFont(El(t, "Font"), ax.Title.Font);
                ax.Title.Pen = ReadPen(El(t, "Pen"), ax.Title.Pen);
            }
        }

        private static void ReadValuesInto(XmlElement e, Series s)
        {
            var lists = new List<ValueList> { s.XValues, s.YValues };
            if (s.ZValues != null) lists.Add(s.ZValues);
            var data = new List<double[]>();
            int k = 0;
            foreach (XmlNode n in e.ChildNodes)
            {
                if (!(n is XmlElement v) || v.Name != "Values") continue;
                if (k >= lists.Count) break;
                ValueList vl = lists[k++];
                vl.DateTime = B(v, "DateTime", false);
                vl.Order = En(v, "Order", vl.Order);
                vl.DataMember = S(v, "DataMember", "");
                string text = v.InnerText.Trim();
                if (text.Length > 0)
                {
                    byte[] bytes = Convert.FromBase64String(text);
                    var arr = new double[bytes.Length / 8];
                    Buffer.BlockCopy(bytes, 0, arr, 0, arr.Length * 8);
                    data.Add(arr);
                }
                else data.Add(null);
            }
            for (int i = 0; i < data.Count && i < lists.Count; i++)
                if (data[i] != null) lists[i].Value = data[i];
            // Lists without stored data stay empty; keep all of equal length.
            int count = 0;
            foreach (var vl in lists) count = Math.Max(count, vl.Count);
            foreach (var vl in lists)
                if (vl.Count != count) vl.Value = new double[count];
        }

        private static Title ReadTitle(XmlElement e, Title current)
        {
            if (e == null) return current;
            var t = new Title
            {
                Visible = B(e, "Visible", true), Text = S(e, "Text", ""), Transparent = B(e, "Transparent", true),
                Alignment = En(e, "Alignment", StringAlignment.Center)
            };
            t.Font = ReadFont(El(e, "Font"), t.Font); t.Brush = ReadBrush(El(e, "Brush"), t.Brush);
            return t;
        }

        private static Wall ReadWall(XmlElement e, Wall current)
        {
            if (e == null) return current;
            var w = new Wall { Visible = B(e, "Visible", true), Transparent = B(e, "Transparent", false) };
            w.Brush = ReadBrush(El(e, "Brush"), w.Brush);
            w.Pen = ReadPen(El(e, "Pen"), w.Pen);
            return w;
        }

        private static void ReadPointer(XmlElement e, SeriesPointer p)
        {
            if (e == null) return;
            p.Visible = B(e, "Visible", p.Visible); p.Style = En(e, "Style", p.Style);
            p.HorizSize = I(e, "HorizSize", p.HorizSize); p.VertSize = I(e, "VertSize", p.VertSize);
            p.Brush = ReadBrush(El(e, "Brush"), p.Brush); p.Pen = ReadPen(El(e, "Pen"), p.Pen);
        }

        private static ChartPen ReadPen(XmlElement e, ChartPen current)
        {
            if (e == null) return current;
            ChartPen p = current is TicksPen ? new TicksPen() : new ChartPen();
            p.Visible = B(e, "Visible", true); p.Color = C(e, "Color", Color.Black); p.Width = I(e, "Width", 1);
            p.Style = En(e, "Style", DashStyle.Solid); p.DashCap = En(e, "DashCap", DashCap.Flat);
            p.EndCap = En(e, "EndCap", LineCap.Flat); p.DrawEvery = I(e, "DrawEvery", 1); p.Transparency = I(e, "Transparency", 0);
            if (p is TicksPen tp) tp.Length = I(e, "Length", tp.Length);
            return p;
        }

        private static ChartBrush ReadBrush(XmlElement e, ChartBrush current)
        {
            if (e == null) return current;
            var b = new ChartBrush
            {
                Visible = B(e, "Visible", true), Color = C(e, "Color", Color.White), Transparency = I(e, "Transparency", 0)
            };
            b.Gradient.Visible = B(e, "GradientVisible", false);
            b.Gradient.StartColor = C(e, "GradientStart", b.Gradient.StartColor);
            b.Gradient.EndColor = C(e, "GradientEnd", b.Gradient.EndColor);
            return b;
        }

        private static ChartFont ReadFont(XmlElement e, ChartFont current)
        {
            if (e == null) return current;
            var f = new ChartFont
            {
                Name = S(e, "Name", current.Name), Size = (float)D(e, "Size", current.Size), Color = C(e, "Color", current.Color)
            };
            f.Style = (FontStyle)I(e, "Style", 0);
            return f;
        }

        private static XmlElement El(XmlElement parent, string name)
        {
            if (parent == null) return null;
            foreach (XmlNode n in parent.ChildNodes) if (n is XmlElement e && e.Name == name) return e;
            return null;
        }

        private static string S(XmlElement e, string name, string def) => e.HasAttribute(name) ? e.GetAttribute(name) : def;

        private static bool B(XmlElement e, string name, bool def)
        {
            string s = e.GetAttribute(name);
            return s == "true" ? true : s == "false" ? false : def;
        }

        private static int I(XmlElement e, string name, int def) =>
            int.TryParse(e.GetAttribute(name), NumberStyles.Integer, Inv, out int v) ? v : def;

        private static double D(XmlElement e, string name, double def) =>
            double.TryParse(e.GetAttribute(name), NumberStyles.Float, Inv, out double v) ? v : def;

        private static Color C(XmlElement e, string name, Color def)
        {
            string s = e.GetAttribute(name);
            if (!e.HasAttribute(name)) return def;
            if (s.Length == 0) return Color.Empty;
            try { return Color.FromArgb(Convert.ToInt32(s.TrimStart('#'), 16)); } catch { return def; }
        }

        private static T En<T>(XmlElement e, string name, T def) where T : struct
        {
            return Enum.TryParse(e.GetAttribute(name), out T v) ? v : def;
        }
    }
}
