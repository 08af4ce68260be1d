using System.Windows.Forms;

namespace BranoNex.Dialogs
{
    /// <summary>
    ///     Edits the date/time format of the bottom chart axis.
    ///     Only the members its caller uses so far; the dialog itself comes with the chart issue.
    /// </summary>
    public class TimeFormatDialog : Form
    {
        public string TimeFormat { get; set; }

        public TimeFormatDialog(string currentFormat)
        {
            TimeFormat = currentFormat;
        }
    }
}
