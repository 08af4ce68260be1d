#region using directives

using System;
using System.Windows.Forms;

#endregion

namespace BranoNex.Dialogs
{
    /// <summary>
    /// Dialog zum Verschieben von Start- und Endzeit
    /// </summary>
    public partial class TimeChangeStart : Form
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TimeChangeStart"/> class.
        /// Der Konstruktor, der die Zeit berechnet
        /// </summary>
        /// <param name="start">The _current record start.</param>
        /// <param name="end">The _current record end.</param>
        public TimeChangeStart(DateTime start, DateTime end)
        {
            InitializeComponent();

            Start = start;
            End = end;

            // The preview is refreshed by this timer's Tick (every 1000 ms), so new values in
            // the inputs show up within about a second.
            CalcTimer.Enabled = true;
            // Closing computes the shift once more, so OK right after an edit uses the new values.
            FormClosing += (sender, e) => CalcData();

            // Both pickers start at the current time, so with the default "Set Start" mode the
            // first preview moves the span to now.
            DateStartDateTime.Value = DateTime.Now;
            DateSetDate.Value = DateTime.Now;

            TextStartTime.Text = Start.ToString("dd.MM.yyyy HH:mm:ss.fff");
            TextEndTime.Text = End.ToString("dd.MM.yyyy HH:mm:ss.fff");

            var diff = End - Start;
            // Invariant culture always gives a dot as the decimal separator, whatever the user's
            // locale.
            TextDiffSecTime.Text = diff.TotalSeconds.ToString(System.Globalization.CultureInfo.InvariantCulture);
            TextDiffDetailTime.Text = String.Format("{0}d {1}h {2}m {3}s {4}ms", diff.Days, diff.Hours, diff.Minutes, diff.Seconds, diff.Milliseconds);
        }

        /// <summary>
        /// Gets or sets the time diff.
        /// </summary>
        /// <value>The time diff.</value>
        public TimeSpan TimeDiff { get; set; }

        /// <summary>
        /// Gets or sets the start.
        /// </summary>
        /// <value>The start.</value>
        private DateTime Start { get; set; }
        /// <summary>
        /// Gets or sets the end.
        /// </summary>
        /// <value>The end.</value>
        private DateTime End { get; set; }

        /// <summary>
        /// Berechnet die neue Zeit, zwar Echtzeit und nicht nur Datumszeit
        /// </summary>
        public void CalcData()
        {
            var newStart = new DateTime();
            var newEnd = new DateTime();

            TimeSpan diff;

            if (RadioSetStart.Checked)
            {
                DateStartDateTime.Enabled = true;
                diff = DateStartDateTime.Value - Start;

                newStart = DateStartDateTime.Value;
                // The end moves by the same amount as the start, so the span keeps its length.
                newEnd = End + diff;
            }

            if (RadioSetDate.Checked)
            {
                DateSetDate.Enabled = true;
                var newDate = DateSetDate.Value.Date;
                // Only the date parts are subtracted, so the shift is whole days and the time of
                // day is kept. Start 10.04.2014 13:45 with new date 12.04.2014 gives 2 days and a
                // new start of 12.04.2014 13:45.
                diff = newDate - Start.Date;

                newStart = Start + diff;
                newEnd = End + diff;
            }

            if (RadioAddRemove.Checked)
            {
                // An empty field counts as zero. Negative values shift the span backwards.
                var days = String.IsNullOrEmpty(TextDays.Text) ? 0 : ParseField(TextDays.Text);
                var hours = String.IsNullOrEmpty(TextTimeHour.Text) ? 0 : ParseField(TextTimeHour.Text);
                var mins = String.IsNullOrEmpty(TextTimeMin.Text) ? 0 : ParseField(TextTimeMin.Text);
                var secs = String.IsNullOrEmpty(TextTimeSec.Text) ? 0 : ParseField(TextTimeSec.Text);
                var msecs = String.IsNullOrEmpty(TextTimeMsec.Text) ? 0 : ParseField(TextTimeMsec.Text);

                TextDays.Enabled = true;

                // The same amounts go to start and end, so the length is kept. Days 1 and hours -2
                // move both by 22 hours.
                newStart = Start.AddDays(days).AddHours(hours).AddMinutes(mins).AddSeconds(secs).AddMilliseconds(msecs);
                newEnd = End.AddDays(days).AddHours(hours).AddMinutes(mins).AddSeconds(secs).AddMilliseconds(msecs);
            }

            TextNewStartTime.Text = newStart.ToString("dd.MM.yyyy HH:mm:ss.fff");
            TextNewEndTime.Text = newEnd.ToString("dd.MM.yyyy HH:mm:ss.fff");

            // Callers read the result from this shift, not from the new start. It is recomputed on
            // every tick and on closing.
            TimeDiff = newStart - Start;

            // For a backward shift every component is negative or zero.
            Output.Text = String.Format("{0}d {1}h {2}m {3}s {4}ms", TimeDiff.Days, TimeDiff.Hours, TimeDiff.Minutes, TimeDiff.Seconds, TimeDiff.Milliseconds);
        }

        /// <summary>
        /// Handles the CheckedChanged event of the RadioCheckedChanged control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void RadioCheckedChanged(object sender, EventArgs e)
        {
            // Only the inputs of the chosen mode can be edited.
            DateStartDateTime.Enabled = RadioSetStart.Checked;
            DateSetDate.Enabled = RadioSetDate.Checked;

            TextDays.Enabled = RadioAddRemove.Checked;
            TextTimeHour.Enabled = RadioAddRemove.Checked;
            TextTimeMin.Enabled = RadioAddRemove.Checked;
            TextTimeSec.Enabled = RadioAddRemove.Checked;
            TextTimeMsec.Enabled = RadioAddRemove.Checked;
        }

        /// <summary>
        /// Handles the Tick event of the CalcTimer control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void CalcTimerTick(object sender, EventArgs e)
        {
            CalcData();
        }

        /// <summary>
        /// Reads a whole number from a field; text that is not a valid number counts as zero.
        /// </summary>
        /// <param name="text">The field text.</param>
        /// <returns>The number, or zero.</returns>
        private static int ParseField(string text)
        {
            int value;
            return Int32.TryParse(text, out value) ? value : 0;
        }
    }
}
