// Stand-in for DevComponents DotNetBar (Editors part) written for this project: DateTimeInput, a date
// and time editor hosting a WinForms DateTimePicker. Value get/set raises ValueChanged; the popup
// calendar settings (MonthCalendar) are kept as values.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.Editors.DateTimeAdv
{
    public enum eDateTimeSelectorVisibility { DateSelector, TimeSelector, Both }

    public enum eTimeSelectorFormat { System, Time24H, Time12H }

    /// <summary>Settings of the popup calendar (values only).</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class MonthCalendarItem
    {
        public DateTime[] AnnuallyMarkedDates { get; set; } = new DateTime[0];
        public DateTime[] MarkedDates { get; set; } = new DateTime[0];
        public DateTime[] MonthlyMarkedDates { get; set; } = new DateTime[0];
        public DayOfWeek[] WeeklyMarkedDays { get; set; } = new DayOfWeek[0];
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public ElementStyle CommandsBackgroundStyle { get; } = new ElementStyle();
        public ElementStyle NavigationBackgroundStyle { get; } = new ElementStyle();
        public Size CalendarDimensions { get; set; } = new Size(1, 1);
        public bool ClearButtonVisible { get; set; }
        public bool TodayButtonVisible { get; set; }
        public bool DayClickAutoClosePopup { get; set; } = true;
        public DateTime DisplayMonth { get; set; } = DateTime.Today;
        public DayOfWeek FirstDayOfWeek { get; set; } = DayOfWeek.Monday;
    }

    /// <summary>A date/time editor.</summary>
    public class DateTimeInput : Control, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }

        private readonly DateTimePicker picker;
        private DateTime value;
        private eDateTimePickerFormat format = eDateTimePickerFormat.Short;
        private string customFormat = "";
        private bool syncing;

        public DateTimeInput()
        {
            SetStyle(ControlStyles.Selectable, true);
            picker = new DateTimePicker { Dock = DockStyle.Fill, Format = DateTimePickerFormat.Short };
            value = Clamp(DateTime.Now);
            picker.Value = value;
            picker.ValueChanged += PickerValueChanged;
            Controls.Add(picker);
        }

        /// <summary>The date and time; setting it raises ValueChanged when it changes.</summary>
        public DateTime Value
        {
            get => value;
            set
            {
                bool changed = this.value != value;
                this.value = value;
                syncing = true;
                try { picker.Value = Clamp(value); }
                finally { syncing = false; }
                if (changed) OnValueChanged(EventArgs.Empty);
            }
        }

        public event EventHandler ValueChanged;

        protected virtual void OnValueChanged(EventArgs e)
        {
            ValueChanged?.Invoke(this, e);
        }

        private void PickerValueChanged(object sender, EventArgs e)
        {
            if (syncing) return;
            var v = picker.Value;
            if (v == value) return;
            value = v;
            OnValueChanged(EventArgs.Empty);
        }

        private static DateTime Clamp(DateTime d)
        {
            if (d < DateTimePicker.MinimumDateTime) return DateTimePicker.MinimumDateTime;
            if (d > DateTimePicker.MaximumDateTime) return DateTimePicker.MaximumDateTime;
            return d;
        }

        /// <summary>Display format; Custom uses <see cref="CustomFormat"/>.</summary>
        public eDateTimePickerFormat Format
        {
            get => format;
            set
            {
                format = value;
                switch (value)
                {
                    case eDateTimePickerFormat.Long: picker.Format = DateTimePickerFormat.Long; break;
                    case eDateTimePickerFormat.Time:
                    case eDateTimePickerFormat.LongTime: picker.Format = DateTimePickerFormat.Time; break;
                    case eDateTimePickerFormat.ShortTime:
                        picker.Format = DateTimePickerFormat.Custom;
                        picker.CustomFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;
                        break;
                    case eDateTimePickerFormat.Custom:
                        picker.Format = DateTimePickerFormat.Custom;
                        picker.CustomFormat = customFormat;
                        break;
                    default: picker.Format = DateTimePickerFormat.Short; break;
                }
            }
        }

        public string CustomFormat
        {
            get => customFormat;
            set
            {
                customFormat = value ?? "";
                picker.CustomFormat = customFormat;
            }
        }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public InputButtonSettings ButtonDropDown { get; } = new InputButtonSettings();
        public InputButtonSettings ButtonFreeText { get; } = new InputButtonSettings();
        public MonthCalendarItem MonthCalendar { get; } = new MonthCalendarItem();
        public eDateTimeSelectorVisibility DateTimeSelectorVisibility { get; set; } = eDateTimeSelectorVisibility.DateSelector;
        public eTimeSelectorFormat TimeSelectorTimeFormat { get; set; }
        /// <summary>
        /// These four properties are only stored in this stub. Setting IsPopupCalendarOpen opens no
        /// calendar, and ShowUpDown adds no spin buttons. In DotNetBar's DateTimeInput, they open
        /// or close the popup calendar and show up-down buttons.
        /// </summary>
        public bool IsPopupCalendarOpen { get; set; }
        public bool ShowUpDown { get; set; }
        public bool FreeTextEntryMode { get; set; }
        public eDotNetBarStyle Style { get; set; } = eDotNetBarStyle.StyleManagerControlled;

        public override string Text
        {
            get => picker == null ? base.Text : picker.Text;
            set { if (picker == null) base.Text = value; else if (DateTime.TryParse(value, out DateTime d)) Value = d; }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            if (picker != null) picker.Enabled = Enabled;
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            if (picker != null) picker.Font = Font;
        }

        protected override Size DefaultSize => new Size(150, 20);
    }
}
