// Stand-in for DevComponents DotNetBar (Controls part) written for this project: the DotNetBar
// versions of standard WinForms controls. Each one is the WinForms control it is named after, with
// the extra style members the callers set kept as plain values.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.DotNetBar.Controls
{
    /// <summary>A check box (CheckedChanged/Checked come from <see cref="CheckBox"/>).</summary>
    public class CheckBoxX : CheckBox
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eDotNetBarStyle Style { get; set; } = eDotNetBarStyle.StyleManagerControlled;
        public Color TextColor { get => ForeColor; set { if (!value.IsEmpty) ForeColor = value; } }

        /// <summary>Text may hold markup; the box shows it without tags.</summary>
        public override string Text
        {
            get => base.Text;
            set => base.Text = Markup.Strip(value);
        }
    }

    /// <summary>A combo box. Owner-drawn modes draw the item texts (markup stripped) themselves.</summary>
    public class ComboBoxEx : ComboBox
    {
        public eDotNetBarStyle Style { get; set; } = eDotNetBarStyle.StyleManagerControlled;
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public Color WatermarkColor { get; set; } = SystemColors.GrayText;
        public Color DisabledBackColor { get; set; } = Color.Empty;
        public bool PreventEnterBeep { get; set; }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                string text = Markup.Strip(GetItemText(Items[e.Index]));
                Color fore = (e.State & DrawItemState.Selected) != 0 ? SystemColors.HighlightText :
                             Enabled ? ForeColor : SystemColors.GrayText;
                TextRenderer.DrawText(e.Graphics, text, e.Font ?? Font, e.Bounds, fore,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }

    /// <summary>A progress bar. Value is clamped to Minimum..Maximum and may be set from any thread.</summary>
    public class ProgressBarX : ProgressBar
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eDotNetBarStyle ColorTable { get; set; }

        public new int Value
        {
            get => base.Value;
            set
            {
                if (InvokeRequired)
                {
                    try { BeginInvoke((MethodInvoker)(() => Value = value)); } catch (InvalidOperationException) { }
                    return;
                }
                base.Value = Math.Max(Minimum, Math.Min(Maximum, value));
            }
        }
    }

    /// <summary>A rich text box.</summary>
    public class RichTextBoxEx : RichTextBox
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public Color BackColorRichTextBox
        {
            get => BackColor;
            set { if (!value.IsEmpty) BackColor = value; }
        }
    }

    /// <summary>A text box.</summary>
    public class TextBoxX : TextBox
    {
        public ElementStyle Border { get; } = new ElementStyle();
        public ElementStyle BackgroundStyle => Border;
        public bool PreventEnterBeep { get; set; }
        public Color DisabledBackColor { get; set; } = Color.Empty;
        public Color WatermarkColor { get; set; } = SystemColors.GrayText;

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (PreventEnterBeep && e.KeyChar == '\r' && !Multiline) e.Handled = true;
            base.OnKeyPress(e);
        }
    }
}

namespace DevComponents.DotNetBar.PropertyGridEx
{
    /// <summary>Placeholder so the namespace exists (the callers only import it).</summary>
    internal static class PropertyGridExNamespace { }
}
