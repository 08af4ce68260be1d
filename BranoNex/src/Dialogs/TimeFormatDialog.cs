/*
 * Lets the user pick or type a date/time format for the bottom chart axis and checks each edit by
 * formatting the present time with it. TextChanged calls ShowPreview, which updates the preview
 * and enables OK. Pressing OK copies the text into TimeFormat before the dialog closes with
 * DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BranoNex.Dialogs
{
    /// <summary>
    /// Dialog that edits the date/time format of the bottom chart axis, a .NET date/time format
    /// such as "HH:mm:ss.fff". The preview shows the present time in the entered format; OK is
    /// only possible while the format is valid.
    /// </summary>
    public class TimeFormatDialog : Form
    {
        private ComboBox FormatSelect;
        private Label label1;
        private Label label2;
        private Label Preview;
        private Button BtnOk;
        private Button BtnCancel;

        /// <summary>
        /// The format chosen; set from the list or text when OK is pressed.
        /// </summary>
        public string TimeFormat { get; set; }

        public TimeFormatDialog(string currentFormat)
        {
            this.InitializeComponent();

            // TimeFormat holds the current format from the start, so Cancel leaves the caller with
            // its old value.
            TimeFormat = currentFormat;
            FormatSelect.Text = currentFormat;
            ShowPreview();
        }

        private void ShowPreview()
        {
            try {
                // DateTime.ToString throws FormatException for a format it cannot use. At
                // 14:05:09, "HH:mm:ss" gives 14:05:09. An empty text still shows a preview in the
                // general format but keeps OK disabled.
                Preview.Text = DateTime.Now.ToString(FormatSelect.Text);
                BtnOk.Enabled = FormatSelect.Text != string.Empty;
            }
            catch (FormatException) {
                Preview.Text = "Invalid format";
                BtnOk.Enabled = false;
            }
        }

        private void FormatSelectTextChanged(object sender, EventArgs e)
        {
            ShowPreview();
        }

        private void BtnOkClick(object sender, EventArgs e)
        {
            // The OK button's DialogResult closes the dialog after this handler has stored the
            // text.
            TimeFormat = FormatSelect.Text;
        }

        private void InitializeComponent()
        {
            this.FormatSelect = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.Preview = new System.Windows.Forms.Label();
            this.BtnOk = new System.Windows.Forms.Button();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Text = "Time format of the X axis (e.g. HH:mm:ss.fff)";
            // 
            // FormatSelect
            // 
            this.FormatSelect.Items.AddRange(new object[] {
            "H:m:s,f",
            "HH:mm:ss",
            "HH:mm:ss.fff",
            "mm:ss.fff",
            "dd.MM. HH:mm",
            "dd.MM.yyyy HH:mm:ss"});
            this.FormatSelect.Location = new System.Drawing.Point(12, 32);
            this.FormatSelect.Name = "FormatSelect";
            this.FormatSelect.Size = new System.Drawing.Size(290, 21);
            this.FormatSelect.TabIndex = 0;
            this.FormatSelect.TextChanged += new System.EventHandler(this.FormatSelectTextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 66);
            this.label2.Name = "label2";
            this.label2.Text = "Preview :";
            // 
            // Preview
            // 
            this.Preview.AutoSize = true;
            this.Preview.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold);
            this.Preview.Location = new System.Drawing.Point(80, 66);
            this.Preview.Name = "Preview";
            // 
            // BtnOk
            // 
            this.BtnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BtnOk.Location = new System.Drawing.Point(146, 96);
            this.BtnOk.Name = "BtnOk";
            this.BtnOk.Size = new System.Drawing.Size(75, 23);
            this.BtnOk.TabIndex = 1;
            this.BtnOk.Text = "OK";
            this.BtnOk.Click += new System.EventHandler(this.BtnOkClick);
            // 
            // BtnCancel
            // 
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnCancel.Location = new System.Drawing.Point(227, 96);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(75, 23);
            this.BtnCancel.TabIndex = 2;
            this.BtnCancel.Text = "Cancel";
            // 
            // TimeFormatDialog
            // 
            this.AcceptButton = this.BtnOk;
            this.CancelButton = this.BtnCancel;
            this.ClientSize = new System.Drawing.Size(314, 131);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.FormatSelect);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.Preview);
            this.Controls.Add(this.BtnOk);
            this.Controls.Add(this.BtnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TimeFormatDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Chart Time Format";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
