namespace BranoNex.Analysis {
    partial class MinMaxAvg {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.Result = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.SuspendLayout();
            // 
            // Result
            // 
            this.Result.BackColor = System.Drawing.Color.White;
            this.Result.Border.Class = "TextBoxBorder";
            this.Result.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.Result.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Result.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Result.Location = new System.Drawing.Point(0, 0);
            this.Result.Multiline = true;
            this.Result.Name = "Result";
            this.Result.PreventEnterBeep = true;
            this.Result.ReadOnly = true;
            this.Result.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.Result.Size = new System.Drawing.Size(284, 262);
            this.Result.TabIndex = 0;
            // 
            // MinMaxAvg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Controls.Add(this.Result);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "MinMaxAvg";
            this.ShowInTaskbar = false;
            this.Text = "Analyse Min Max Avg";
            this.ResumeLayout(false);
        }

        #endregion

        private DevComponents.DotNetBar.Controls.TextBoxX Result;
    }
}
