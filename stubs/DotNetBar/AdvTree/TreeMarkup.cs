// Stand-in for DevComponents DotNetBar (AdvTree part) written for this project: a small renderer for
// the text markup the callers put into node texts (<b>, <i>, <u>, <font color=...>); other tags are
// dropped and <br/> becomes a space.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DevComponents.AdvTree
{
    internal static class TreeMarkup
    {
        private struct Segment
        {
            public string Text;
            public FontStyle Style;
            public Color Color;
        }

        private static readonly Regex TagRx = new Regex(@"<(/?)\s*([a-zA-Z]+)([^<>]*)>", RegexOptions.Compiled);
        private static readonly Regex ColorRx = new Regex(@"color\s*=\s*[""']?([#A-Za-z0-9]+)", RegexOptions.Compiled | RegexOptions.IgnoreCase);

        /// <summary>The text without tags.</summary>
        public static string Plain(string text)
        {
            if (string.IsNullOrEmpty(text)) return "";
            var sb = new System.Text.StringBuilder();
            foreach (var s in Parse(text, Color.Empty)) sb.Append(s.Text);
            return sb.ToString();
        }

        private static List<Segment> Parse(string text, Color baseColor)
        {
            var result = new List<Segment>();
            if (string.IsNullOrEmpty(text)) return result;
            var style = FontStyle.Regular;
            int bold = 0, italic = 0, underline = 0;
            var colors = new Stack<Color>();
            colors.Push(baseColor);
            int pos = 0;
            foreach (Match m in TagRx.Matches(text))
            {
                if (m.Index > pos) Add(result, text.Substring(pos, m.Index - pos), style, colors.Peek());
                pos = m.Index + m.Length;
                bool close = m.Groups[1].Value == "/";
                string tag = m.Groups[2].Value.ToLowerInvariant();
                switch (tag)
                {
                    case "b": bold += close ? -1 : 1; break;
                    case "i": italic += close ? -1 : 1; break;
                    case "u": underline += close ? -1 : 1; break;
                    // A line break tag only adds a space to the single drawn line in this stub,
                    // unlike DotNetBar's markup, where <br/> starts a new line.
                    case "br": Add(result, " ", style, colors.Peek()); break;
                    case "font":
                        if (close) { if (colors.Count > 1) colors.Pop(); }
                        else
                        {
                            // Only the color attribute of a font tag is read here, so size and
                            // face attributes have no effect in this stub, unlike DotNetBar's
                            // markup, which applies them.
                            var cm = ColorRx.Match(m.Groups[3].Value);
                            colors.Push(cm.Success ? ParseColor(cm.Groups[1].Value, colors.Peek()) : colors.Peek());
                        }
                        break;
                }
                style = (bold > 0 ? FontStyle.Bold : 0) | (italic > 0 ? FontStyle.Italic : 0) | (underline > 0 ? FontStyle.Underline : 0);
            }
            if (pos < text.Length) Add(result, text.Substring(pos), style, colors.Peek());
            return result;
        }

        private static void Add(List<Segment> list, string s, FontStyle style, Color color)
        {
            s = s.Replace("&nbsp;", " ").Replace("&lt;", "<").Replace("&gt;", ">").Replace("&amp;", "&").Replace("\r", "").Replace("\n", " ");
            if (s.Length == 0) return;
            list.Add(new Segment { Text = s, Style = style, Color = color });
        }

        private static Color ParseColor(string s, Color fallback)
        {
            try
            {
                if (s.StartsWith("#"))
                {
                    string hex = s.Substring(1);
                    if (hex.Length == 3) hex = string.Concat(hex[0], hex[0], hex[1], hex[1], hex[2], hex[2]);
                    if (hex.Length == 6 && int.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out int v))
                        return Color.FromArgb(255, Color.FromArgb(v));
                    return fallback;
                }
                var c = Color.FromName(s);
                return c.IsKnownColor ? c : fallback;
            }
            catch { return fallback; }
        }

        private const TextFormatFlags Flags = TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter;

        /// <summary>Width of the rendered text.</summary>
        public static int Measure(Graphics g, string text, Font font)
        {
            int w = 0;
            foreach (var s in Parse(text, Color.Empty))
            {
                using (var f = s.Style == font.Style ? null : new Font(font, s.Style))
                    w += TextRenderer.MeasureText(g, s.Text, f ?? font, new Size(int.MaxValue, int.MaxValue), Flags).Width;
            }
            return w;
        }

        /// <summary>Draws the text in <paramref name="bounds"/> (clipped), honouring bold/italic/underline/colour.</summary>
        public static void Draw(Graphics g, string text, Font font, Color color, Rectangle bounds, bool forceColor)
        {
            if (bounds.Width <= 0) return;
            int x = bounds.X;
            var clip = g.Clip;
            g.SetClip(bounds, System.Drawing.Drawing2D.CombineMode.Intersect);
            try
            {
                foreach (var s in Parse(text, Color.Empty))
                {
                    if (x >= bounds.Right) break;
                    using (var f = s.Style == font.Style ? null : new Font(font, s.Style))
                    {
                        var ff = f ?? font;
                        int w = TextRenderer.MeasureText(g, s.Text, ff, new Size(int.MaxValue, int.MaxValue), Flags).Width;
                        var c = forceColor || s.Color.IsEmpty ? color : s.Color;
                        TextRenderer.DrawText(g, s.Text, ff, new Rectangle(x, bounds.Y, Math.Max(0, bounds.Right - x), bounds.Height), c,
                            Flags | TextFormatFlags.EndEllipsis);
                        x += w;
                    }
                }
            }
            finally
            {
                g.Clip = clip;
            }
        }
    }
}
