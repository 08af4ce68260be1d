using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace SolsaFen.Helper
{
    public static class GuiHelper
    {
        /// <summary>
        /// Brings the dock tab to the front of its bar and gives the bar the focus.
        /// </summary>
        public static void SetDockContainerFocus(DockContainerItem item)
        {
            var bar = item.ContainerControl as Bar;
            if (bar != null)
            {
                bar.SelectedDockContainerItem = item;
                bar.Focus();
            }
        }

        /// <summary>
        /// Modal box with one text line. value is shown first and takes the entered text on OK.
        /// Without an open form (the command-line host) the line is read from the console; the
        /// end of input cancels.
        /// </summary>
        public static DialogResult InputBox(string title, string prompt, ref string value)
        {
            if (Application.OpenForms.Count == 0)
            {
                System.Console.WriteLine("{0} : {1}", title, prompt);
                string line = System.Console.ReadLine();
                if (line == null)
                    return DialogResult.Cancel;
                value = line.Trim();
                return DialogResult.OK;
            }
            using (var form = new Form())
            {
                var label = new Label { Text = prompt, Left = 9, Top = 12, Width = 372, AutoSize = false };
                var textBox = new TextBox { Text = value, Left = 12, Top = 36, Width = 372 };
                var buttonOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 228, Top = 72, Width = 75 };
                var buttonCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 309, Top = 72, Width = 75 };
                form.Text = title;
                form.ClientSize = new System.Drawing.Size(396, 107);
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterParent;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.Controls.AddRange(new Control[] { label, textBox, buttonOk, buttonCancel });
                form.AcceptButton = buttonOk;
                form.CancelButton = buttonCancel;
                DialogResult result = form.ShowDialog();
                if (result == DialogResult.OK)
                {
                    value = textBox.Text;
                }
                return result;
            }
        }
    }
}
