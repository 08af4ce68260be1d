// Stand-in for DevComponents DotNetBar (Editors part) written for this project: IntegerInput and
// DoubleInput, numeric editors made of a text box and up/down buttons. Value get/set raises
// ValueChanged when the value changes (also when set by code); typed text is taken on Enter or when
// the editor loses the focus.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.Editors
{
    /// <summary>Common part of the numeric editors: a text box plus a spin-button strip.</summary>
    [ToolboxItem(false)]
    public abstract class NumericInputBase : Control, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }

        internal readonly TextBox Box;
        private readonly SpinButtons spin;
        private bool showUpDown;
        private bool updatingText;

        protected NumericInputBase()
        {
            SetStyle(ControlStyles.Selectable, true);
            Box = new TextBox { BorderStyle = BorderStyle.FixedSingle, Dock = DockStyle.Fill, TextAlign = System.Windows.Forms.HorizontalAlignment.Right };
            spin = new SpinButtons { Dock = DockStyle.Right, Width = 16, Visible = false };
            spin.Step += dir => { CommitText(); StepValue(dir); };
            Box.KeyDown += BoxKeyDown;
            Box.Leave += (s, e) => CommitText();
            Box.TextChanged += (s, e) => { if (!updatingText) base.OnTextChanged(EventArgs.Empty); };
            Controls.Add(Box);
            Controls.Add(spin);
        }

        /// <summary>
        /// BackgroundStyle, and Style below, are only stored in this stub and nothing here reads
        /// them, unlike DotNetBar, where they set the border, background and visual style the
        /// editor is drawn with.
        /// </summary>
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public InputButtonSettings ButtonFreeText { get; } = new InputButtonSettings();
        public InputButtonSettings ButtonDropDown { get; } = new InputButtonSettings();
        public bool FreeTextEntryMode { get; set; }
        public eDotNetBarStyle Style { get; set; } = eDotNetBarStyle.StyleManagerControlled;

        /// <summary>Shows the up/down buttons.</summary>
        public bool ShowUpDown
        {
            get => showUpDown;
            set { showUpDown = value; spin.Visible = value; }
        }

        /// <summary>The shown text of the value.</summary>
        public override string Text
        {
            get => Box?.Text ?? "";
            set
            {
                if (Box == null) return;
                Box.Text = value ?? "";
                CommitText();
            }
        }

        public event EventHandler ValueChanged;

        protected void RaiseValueChanged() => OnValueChanged(EventArgs.Empty);

        protected virtual void OnValueChanged(EventArgs e) => ValueChanged?.Invoke(this, e);

        /// <summary>Shows the current value in the box.</summary>
        protected void ShowValue(string text)
        {
            if (Box.Text == text) return;
            updatingText = true;
            try { Box.Text = text; }
            finally { updatingText = false; }
            base.OnTextChanged(EventArgs.Empty);
        }

        /// <summary>Parses the typed text into the value (invalid text restores the value's text).</summary>
        protected abstract void CommitText();

        /// <summary>Increments (+1) or decrements (-1) the value.</summary>
        protected abstract void StepValue(int direction);

        private void BoxKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    CommitText();
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Up:
                    CommitText();
                    StepValue(1);
                    e.Handled = true;
                    break;
                case Keys.Down:
                    CommitText();
                    StepValue(-1);
                    e.Handled = true;
                    break;
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Box.Focus();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            if (Box != null) Box.Enabled = Enabled;
            if (spin != null) spin.Enabled = Enabled;
        }

        protected override Size DefaultSize => new Size(80, 20);

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            if (Box != null) Box.Font = Font;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (!showUpDown || !Enabled) return;
            CommitText();
            StepValue(e.Delta > 0 ? 1 : -1);
        }

        /// <summary>Two small buttons (up and down) that repeat while held.</summary>
        private sealed class SpinButtons : Control
        {
            private readonly Timer repeat = new Timer { Interval = 400 };
            private int dir;
            public event Action<int> Step;

            public SpinButtons()
            {
                SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
                SetStyle(ControlStyles.Selectable, false);
                repeat.Tick += (s, e) => { repeat.Interval = 60; if (dir != 0) Step?.Invoke(dir); };
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                int half = Height / 2;
                var st = Enabled ? ButtonState.Normal : ButtonState.Inactive;
                ControlPaint.DrawScrollButton(e.Graphics, new Rectangle(0, 0, Width, half), ScrollButton.Up, dir > 0 ? ButtonState.Pushed : st);
                ControlPaint.DrawScrollButton(e.Graphics, new Rectangle(0, half, Width, Height - half), ScrollButton.Down, dir < 0 ? ButtonState.Pushed : st);
            }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                base.OnMouseDown(e);
                if (e.Button != MouseButtons.Left || !Enabled) return;
                dir = e.Y < Height / 2 ? 1 : -1;
                Step?.Invoke(dir);
                repeat.Interval = 400;
                repeat.Start();
                Invalidate();
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                base.OnMouseUp(e);
                dir = 0;
                repeat.Stop();
                Invalidate();
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing) repeat.Dispose();
                base.Dispose(disposing);
            }
        }
    }

    /// <summary>An integer editor with MinValue/MaxValue and up/down buttons.</summary>
    public class IntegerInput : NumericInputBase
    {
        private int value;
        private int minValue = int.MinValue;
        private int maxValue = int.MaxValue;

        public IntegerInput() { ShowValue(Format(value)); }

        public int Increment { get; set; } = 1;
        public string DisplayFormat { get; set; } = "";

        public int Value
        {
            get => value;
            set
            {
                value = Math.Max(minValue, Math.Min(maxValue, value));
                bool changed = this.value != value;
                this.value = value;
                ShowValue(Format(value));
                if (changed) RaiseValueChanged();
            }
        }

        public int MinValue
        {
            get => minValue;
            set { minValue = value; if (maxValue < value) maxValue = value; if (this.value < value) Value = value; }
        }

        public int MaxValue
        {
            get => maxValue;
            set { maxValue = value; if (minValue > value) minValue = value; if (this.value > value) Value = value; }
        }

        private string Format(int v) => string.IsNullOrEmpty(DisplayFormat) ? v.ToString(CultureInfo.CurrentCulture) : v.ToString(DisplayFormat, CultureInfo.CurrentCulture);

        protected override void CommitText()
        {
            string t = Box.Text.Trim();
            if (int.TryParse(t, NumberStyles.Integer | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out int v)) Value = v;
            else if (double.TryParse(t, NumberStyles.Float, CultureInfo.CurrentCulture, out double d) && !double.IsNaN(d))
                Value = (int)Math.Max(int.MinValue, Math.Min(int.MaxValue, Math.Round(d)));
            else ShowValue(Format(value));
        }

        protected override void StepValue(int direction)
        {
            long v = (long)value + (long)direction * Increment;
            Value = (int)Math.Max(int.MinValue, Math.Min(int.MaxValue, v));
        }
    }

    /// <summary>A floating-point editor with up/down buttons.</summary>
    public class DoubleInput : NumericInputBase
    {
        private double value;
        private double minValue = double.MinValue;
        private double maxValue = double.MaxValue;

        public DoubleInput() { ShowValue(Format(value)); }

        public double Increment { get; set; } = 1;
        public string DisplayFormat { get; set; } = "";

        public double Value
        {
            get => value;
            set
            {
                if (double.IsNaN(value)) value = 0;
                value = Math.Max(minValue, Math.Min(maxValue, value));
                bool changed = !this.value.Equals(value);
                this.value = value;
                ShowValue(Format(value));
                if (changed) RaiseValueChanged();
            }
        }

        public double MinValue
        {
            get => minValue;
            set { minValue = value; if (maxValue < value) maxValue = value; if (this.value < value) Value = value; }
        }

        public double MaxValue
        {
            get => maxValue;
            set { maxValue = value; if (minValue > value) minValue = value; if (this.value > value) Value = value; }
        }

        private string Format(double v) => string.IsNullOrEmpty(DisplayFormat) ? v.ToString("G", CultureInfo.CurrentCulture) : v.ToString(DisplayFormat, CultureInfo.CurrentCulture);

        protected override void CommitText()
        {
            if (double.TryParse(Box.Text.Trim(), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out double v) ||
                double.TryParse(Box.Text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out v))
                Value = v;
            else ShowValue(Format(value));
        }

        protected override void StepValue(int direction) => Value = value + direction * (Increment == 0 ? 1 : Increment);
    }
}
