// Stand-in for DevComponents DotNetBar (Editors part) written for this project: ComboItem, the item
// the callers put into ComboBoxEx/ComboBoxItem lists, and InputButtonSettings (editor buttons).
using System;
using System.ComponentModel;
using System.Drawing;
using DevComponents.DotNetBar;

namespace DevComponents.Editors
{
    /// <summary>An entry of a combo box: shown as <see cref="Text"/> (markup stripped), carries <see cref="Value"/>.</summary>
    [ToolboxItem(false), DesignTimeVisible(false)]
    public class ComboItem : Component
    {
        public ComboItem() { }

        public string Text { get; set; } = "";
        public object Value { get; set; }
        public object Tag { get; set; }
        public string Name { get; set; } = "";
        public string FontName { get; set; } = "";
        public float FontSize { get; set; } = 8f;
        public FontStyle FontStyle { get; set; }
        public Color ForeColor { get; set; } = Color.Empty;
        public Color BackColor { get; set; } = Color.Empty;
        public Image Image { get; set; }
        public StringAlignment TextAlignment { get; set; }
        public StringAlignment TextLineAlignment { get; set; }

        /// <summary>The text shown in the list: <see cref="Text"/> without markup.</summary>
        public override string ToString() => Markup.Strip(Text ?? "");
    }

    /// <summary>Settings of an editor's button (drop-down, free-text, clear ...). Values only.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class InputButtonSettings
    {
        public bool Visible { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Checked { get; set; }
        public eShortcut Shortcut { get; set; }
        public string Text { get; set; } = "";
        public string Tooltip { get; set; } = "";
        public Image Image { get; set; }
        public bool AutoCheckOnClick { get; set; }
    }

    /// <summary>Display format of a DateTimeInput.</summary>
    public enum eDateTimePickerFormat { Long, Short, Time, Custom, ShortTime, LongTime }
}
