// Stand-in for the Steema TeeChart library, written for this project from the callers' needs only.
// ChartListBox, the chart Editor component and the small dialogs in Steema.TeeChart.Editors.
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
    /// <summary>
    /// Lists the series of a chart with a check box (Active) each. Clicking the check box toggles
    /// the series and raises <see cref="ChangeActive"/>.
    /// </summary>
    public class ChartListBox : ListBox
    {
        private TChart chart;
        private bool refilling;
        private const int CheckWidth = 16;

        public ChartListBox()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            ItemHeight = 18;
        }

        public ChartListBox(IContainer container) : this()
        {
            container?.Add(this);
        }

        /// <summary>The chart whose series are listed (null empties the list).</summary>
        [Browsable(false)]
        public TChart Chart
        {
            get => chart;
            set
            {
                if (chart == value) { FillSeries(); return; }
                if (chart != null) chart.SeriesListChangedEvent -= OnChartChanged;
                chart = value;
                if (chart != null) chart.SeriesListChangedEvent += OnChartChanged;
                FillSeries();
            }
        }

        /// <summary>
        /// AllowAddSeries, AllowDeleteSeries, EnableChangeType, MultiSelect and ShowSeriesIcon are
        /// only stored in this stub. No series icon is drawn, DeleteSeries does not check
        /// AllowDeleteSeries, and selection stays single. TeeChart's list box honours these
        /// settings.
        /// </summary>
        public bool AllowAddSeries { get; set; } = true;
        public bool AllowDeleteSeries { get; set; } = true;
        public bool EnableChangeType { get; set; } = true;
        public bool MultiSelect { get; set; }
        public object OtherItems { get; set; }
        public bool ShowSeriesIcon { get; set; } = true;
        public bool ShowActiveCheck { get; set; } = true;
        public bool ShowSeriesColor { get; set; } = true;

        /// <summary>The series of the selected line, or null.</summary>
        [Browsable(false)]
        public Series SelectedSeries
        {
            get => SelectedIndex >= 0 && SelectedIndex < Items.Count ? Items[SelectedIndex] as Series : null;
            set => SelectedIndex = value == null ? -1 : Items.IndexOf(value);
        }

        public event ChangeActiveEventHandler ChangeActive;
        public event EventHandler RefreshList;

        private void OnChartChanged(object sender, EventArgs e)
        {
            if (IsDisposed) return;
            if (InvokeRequired)
            {
                if (IsHandleCreated) BeginInvoke(new MethodInvoker(FillSeries));
                return;
            }
            FillSeries();
        }

        /// <summary>Refills the list from the chart, keeping the selection where possible.</summary>
        public void FillSeries()
        {
            if (refilling) return;
            refilling = true;
            try
            {
                Series selected = SelectedSeries;
                bool same = chart != null && Items.Count == chart.Series.Count;
                if (same)
                    for (int i = 0; i < Items.Count; i++)
                        if (Items[i] != chart.Series[i]) { same = false; break; }
                if (!same)
                {
                    BeginUpdate();
                    Items.Clear();
                    if (chart != null) foreach (Series s in chart.Series) Items.Add(s);
                    EndUpdate();
                    if (selected != null && Items.Contains(selected)) SelectedItem = selected;
                }
                Invalidate();
                RefreshList?.Invoke(this, EventArgs.Empty);
            }
            finally { refilling = false; }
        }

        /// <summary>Removes the selected series from the chart.</summary>
        public void DeleteSeries()
        {
            Series s = SelectedSeries;
            if (s == null || chart == null) return;
            int idx = SelectedIndex;
            chart.Series.Remove(s);
            FillSeries();
            if (Items.Count > 0) SelectedIndex = Math.Min(idx, Items.Count - 1);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index < 0 || e.Index >= Items.Count) return;
            e.DrawBackground();
            var s = Items[e.Index] as Series;
            Rectangle b = e.Bounds;
            int x = b.Left + 1;
            if (ShowActiveCheck && s != null)
            {
                var cb = new Rectangle(x, b.Top + (b.Height - 13) / 2, 13, 13);
                ControlPaint.DrawCheckBox(e.Graphics, cb, s.Active ? ButtonState.Checked | ButtonState.Flat : ButtonState.Normal | ButtonState.Flat);
                x += CheckWidth + 2;
            }
            if (ShowSeriesColor && s != null)
            {
                using (var br = new SolidBrush(s.Color)) e.Graphics.FillRectangle(br, x, b.Top + 4, 14, b.Height - 8);
                e.Graphics.DrawRectangle(Pens.Gray, x, b.Top + 4, 14, b.Height - 8);
                x += 18;
            }
            string text = s != null ? s.Title : Items[e.Index]?.ToString();
            using (var tb = new SolidBrush(e.ForeColor))
                e.Graphics.DrawString(text ?? "", e.Font, tb, x, b.Top + (b.Height - e.Font.Height) / 2);
            e.DrawFocusRectangle();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left || !ShowActiveCheck) return;
            int idx = IndexFromPoint(e.Location);
            if (idx < 0 || idx >= Items.Count) return;
            Rectangle ir = GetItemRectangle(idx);
            if (e.X - ir.Left > CheckWidth + 2) return;
            var s = Items[idx] as Series;
            if (s == null) return;
            ToggleActive(s);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Space && SelectedSeries != null)
            {
                ToggleActive(SelectedSeries);
                e.Handled = true;
            }
        }

        private void ToggleActive(Series s)
        {
            s.Active = !s.Active;
            Invalidate();
            ChangeActive?.Invoke(this, new NotifySeriesEventArgs(s));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && chart != null) chart.SeriesListChangedEvent -= OnChartChanged;
            base.Dispose(disposing);
        }
    }

    /// <summary>The chart editor component: <see cref="ShowModal"/> opens a property editor for the chart.</summary>
    [ToolboxItem(true)]
    public class Editor : Component
    {
        public Editor() { }
        public Editor(IContainer container) { container?.Add(this); }

        public TChart Chart { get; set; }
        /// <summary>
        /// HighLightTabs and Options are only stored in this stub, whose dialog is a list with a
        /// property grid rather than TeeChart's tabbed editor.
        /// </summary>
        public bool HighLightTabs { get; set; }
        public Point Location { get; set; }
        public string Name { get; set; }
        public object Options { get; set; }
        public int TabIndex { get; set; }
        public string Title { get; set; } = "Chart Editor";

        private sealed class Node
        {
            public string Text;
            public object Value;
            public override string ToString() => Text;
        }

        /// <summary>Shows the editor as a modal dialog (nothing happens without a chart).</summary>
        public void ShowModal() => ShowModal(null);

        public void ShowModal(IWin32Window owner)
        {
            TChart c = Chart;
            if (c == null) return;
            using (var form = new Form
            {
                Text = Title, Width = 720, Height = 520, StartPosition = FormStartPosition.CenterParent,
                ShowInTaskbar = false, MinimizeBox = false
            })
            {
                var list = new ListBox { Dock = DockStyle.Left, Width = 220, IntegralHeight = false };
                var grid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false };
                var close = new Button { Text = "Close", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom, Height = 28 };
                form.Controls.Add(grid);
                form.Controls.Add(list);
                form.Controls.Add(close);
                form.AcceptButton = close;
                form.CancelButton = close;

                Action fill = () =>
                {
                    list.Items.Clear();
                    list.Items.Add(new Node { Text = "Chart: Aspect (3D)", Value = c.Aspect });
                    list.Items.Add(new Node { Text = "Chart: Header", Value = c.Header });
                    list.Items.Add(new Node { Text = "Chart: Legend", Value = c.Legend });
                    list.Items.Add(new Node { Text = "Chart: Panel", Value = c.Panel });
                    list.Items.Add(new Node { Text = "Chart: Walls", Value = c.Walls });
                    list.Items.Add(new Node { Text = "Chart: Zoom", Value = c.Zoom });
                    list.Items.Add(new Node { Text = "Chart: Panning", Value = c.Panning });
                    for (int i = 0; i < c.Axes.Count; i++)
                        list.Items.Add(new Node { Text = "Axis: " + c.Axes[i], Value = c.Axes[i] });
                    foreach (Series s in c.Series)
                        list.Items.Add(new Node { Text = "Series: " + s.Title + " (" + s.GetType().Name + ")", Value = s });
                    foreach (Tool t in c.Tools)
                        list.Items.Add(new Node { Text = "Tool: " + t.Description, Value = t });
                };
                fill();
                list.SelectedIndexChanged += (s, e) => grid.SelectedObject = (list.SelectedItem as Node)?.Value;
                grid.PropertyValueChanged += (s, e) =>
                {
                    c.DataChanged(true);
                    c.SeriesListChanged();
                    c.Invalidate();
                };
                if (list.Items.Count > 0) list.SelectedIndex = 0;
                if (owner != null) form.ShowDialog(owner); else form.ShowDialog();
            }
            c.Invalidate();
        }
    }
}

namespace Steema.TeeChart.Editors
{
    /// <summary>Base of the embedded editors: a borderless form that fills its parent control.</summary>
    public class EmbeddedPropertyEditor : Form
    {
        protected readonly PropertyGrid Grid;

        protected EmbeddedPropertyEditor(object target, Control parent, Action changed)
        {
            FormBorderStyle = FormBorderStyle.None;
            Grid = new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = target, ToolbarVisible = false };
            Grid.PropertyValueChanged += (s, e) => changed?.Invoke();
            Controls.Add(Grid);
            if (parent != null)
            {
                TopLevel = false;
                Dock = DockStyle.Fill;
                parent.Controls.Add(this);
                Show();
            }
        }
    }

    /// <summary>Edits one series (placed inside <c>parent</c>).</summary>
    public class SeriesEditor : EmbeddedPropertyEditor
    {
        /// <summary>
        /// This flag has no effect in this stub, whose series editor is one property grid without
        /// tabs. In TeeChart it hides the data source tab.
        /// </summary>
        public static bool HideSourceTab;

        public SeriesEditor(Series series, Control parent)
            : base(series, parent, () => { series?.RefreshSeries(); series?.Chart?.Parent?.SeriesListChanged(); })
        {
            Series = series;
            Text = "Series: " + series?.Title;
        }

        public Series Series { get; }
    }

    /// <summary>Edits one axis (placed inside <c>parent</c>).</summary>
    public class AxisEditor : EmbeddedPropertyEditor
    {
        public AxisEditor(Axis axis, Control parent)
            : base(axis, parent, () => { axis?.Chart?.DataChanged(true); axis?.Chart?.Invalidate(); })
        {
            Axis = axis;
            Text = "Axis: " + axis;
        }

        public Axis Axis { get; }
    }

    /// <summary>A small dialog editing a pen.</summary>
    public class PenEditor : Form
    {
        private readonly ChartPen pen;
        private readonly CheckBox visible = new CheckBox { Text = "Visible", Left = 12, Top = 12, Width = 200 };
        private readonly Button color = new Button { Text = "Color...", Left = 12, Top = 42, Width = 100 };
        private readonly Panel swatch = new Panel { Left = 120, Top = 44, Width = 40, Height = 20, BorderStyle = BorderStyle.FixedSingle };
        private readonly NumericUpDown width = new NumericUpDown { Left = 120, Top = 74, Width = 60, Minimum = 0, Maximum = 20 };
        private readonly ComboBox style = new ComboBox { Left = 120, Top = 104, Width = 140, DropDownStyle = ComboBoxStyle.DropDownList };

        public PenEditor(ChartPen pen)
        {
            this.pen = pen ?? new ChartPen();
            Text = "Pen";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(290, 180);
            Controls.Add(visible);
            Controls.Add(color);
            Controls.Add(swatch);
            Controls.Add(new Label { Text = "Width", Left = 12, Top = 76, Width = 100 });
            Controls.Add(width);
            Controls.Add(new Label { Text = "Style", Left = 12, Top = 106, Width = 100 });
            Controls.Add(style);
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 110, Top = 142, Width = 80 };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 198, Top = 142, Width = 80 };
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            foreach (DashStyle ds in Enum.GetValues(typeof(DashStyle))) if (ds != DashStyle.Custom) style.Items.Add(ds);

            visible.Checked = this.pen.Visible;
            swatch.BackColor = this.pen.Color;
            width.Value = Math.Max(0, Math.Min(20, this.pen.Width));
            style.SelectedItem = this.pen.Style;
            color.Click += (s, e) =>
            {
                using (var cd = new ColorDialog { Color = swatch.BackColor })
                    if (cd.ShowDialog(this) == DialogResult.OK) swatch.BackColor = cd.Color;
            };
        }

        /// <summary>Writes the dialog values into the pen.</summary>
        public void Apply()
        {
            pen.Visible = visible.Checked;
            pen.Color = swatch.BackColor;
            pen.Width = (int)width.Value;
            if (style.SelectedItem is DashStyle ds) pen.Style = ds;
        }

        /// <summary>Shows the dialog; OK changes the pen.</summary>
        public static void Edit(ChartPen pen)
        {
            if (pen == null) return;
            using (var ed = new PenEditor(pen))
                if (ed.ShowDialog() == DialogResult.OK) ed.Apply();
        }

        /// <summary>
        /// hideColor is ignored in this stub, so the colour button always shows. TeeChart's pen
        /// editor hides the colour setting when the flag is true.
        /// </summary>
        public static void Edit(ChartPen pen, bool hideColor) => Edit(pen);
    }

    /// <summary>Asks for one line of text.</summary>
    public class TextInput : Form
    {
        private readonly TextBox box = new TextBox { Left = 12, Top = 34, Width = 316 };

        public TextInput(string caption, string prompt, string value)
        {
            Text = caption ?? "";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(340, 104);
            Controls.Add(new Label { Text = prompt ?? "", Left = 12, Top = 12, Width = 316 });
            box.Text = value ?? "";
            Controls.Add(box);
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 160, Top = 66, Width = 80 };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 248, Top = 66, Width = 80 };
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public string Value => box.Text;

        /// <summary>Shows the dialog; returns true and the new text on OK.</summary>
        public static bool Query(string caption, string prompt, ref string value)
        {
            using (var f = new TextInput(caption, prompt, value))
            {
                if (f.ShowDialog() != DialogResult.OK) return false;
                value = f.Value;
                return true;
            }
        }
    }
}
