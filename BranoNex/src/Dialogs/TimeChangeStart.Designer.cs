namespace BranoNex.Dialogs
{
    partial class TimeChangeStart
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.SampleHeader = new System.Windows.Forms.Label();
            this.TextEndTime = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.label2 = new System.Windows.Forms.Label();
            this.TextDiffSecTime = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.label4 = new System.Windows.Forms.Label();
            this.TextDiffDetailTime = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.label5 = new System.Windows.Forms.Label();
            this.RadioSetDate = new System.Windows.Forms.RadioButton();
            this.RadioSetStart = new System.Windows.Forms.RadioButton();
            this.RadioAddRemove = new System.Windows.Forms.RadioButton();
            this.DateStartDateTime = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
            this.TextNewEndTime = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.label6 = new System.Windows.Forms.Label();
            this.TextNewStartTime = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.DateSetDate = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
            this.CalcTimer = new System.Windows.Forms.Timer(this.components);
            this.Output = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.TextDays = new DevComponents.Editors.IntegerInput();
            this.TextTimeHour = new DevComponents.Editors.IntegerInput();
            this.TextTimeMin = new DevComponents.Editors.IntegerInput();
            this.TextTimeSec = new DevComponents.Editors.IntegerInput();
            this.TextTimeMsec = new DevComponents.Editors.IntegerInput();
            this.label3 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.TextStartTime = new DevComponents.DotNetBar.Controls.TextBoxX();
            ((System.ComponentModel.ISupportInitialize)(this.DateStartDateTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateSetDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextDays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextTimeHour)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextTimeMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextTimeSec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextTimeMsec)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(394, 272);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 12;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(475, 272);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(141, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Actual Time Information";
            // 
            // SampleHeader
            // 
            this.SampleHeader.AutoSize = true;
            this.SampleHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SampleHeader.Location = new System.Drawing.Point(12, 35);
            this.SampleHeader.Name = "SampleHeader";
            this.SampleHeader.Size = new System.Drawing.Size(55, 13);
            this.SampleHeader.TabIndex = 9;
            this.SampleHeader.Text = "Start Time";
            // 
            // TextEndTime
            // 
            this.TextEndTime.Border.Class = "TextBoxBorder";
            this.TextEndTime.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TextEndTime.Location = new System.Drawing.Point(394, 30);
            this.TextEndTime.Name = "TextEndTime";
            this.TextEndTime.PreventEnterBeep = true;
            this.TextEndTime.ReadOnly = true;
            this.TextEndTime.Size = new System.Drawing.Size(150, 20);
            this.TextEndTime.TabIndex = 12;
            this.TextEndTime.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(271, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "End Time";
            // 
            // TextDiffSecTime
            // 
            this.TextDiffSecTime.Border.Class = "TextBoxBorder";
            this.TextDiffSecTime.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TextDiffSecTime.Location = new System.Drawing.Point(106, 56);
            this.TextDiffSecTime.Name = "TextDiffSecTime";
            this.TextDiffSecTime.PreventEnterBeep = true;
            this.TextDiffSecTime.ReadOnly = true;
            this.TextDiffSecTime.Size = new System.Drawing.Size(150, 20);
            this.TextDiffSecTime.TabIndex = 14;
            this.TextDiffSecTime.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(12, 61);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(87, 13);
            this.label4.TabIndex = 13;
            this.label4.Text = "Difference (Sec.)";
            // 
            // TextDiffDetailTime
            // 
            this.TextDiffDetailTime.Border.Class = "TextBoxBorder";
            this.TextDiffDetailTime.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TextDiffDetailTime.Location = new System.Drawing.Point(394, 56);
            this.TextDiffDetailTime.Name = "TextDiffDetailTime";
            this.TextDiffDetailTime.PreventEnterBeep = true;
            this.TextDiffDetailTime.ReadOnly = true;
            this.TextDiffDetailTime.Size = new System.Drawing.Size(150, 20);
            this.TextDiffDetailTime.TabIndex = 18;
            this.TextDiffDetailTime.TabStop = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(271, 61);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(117, 13);
            this.label5.TabIndex = 17;
            this.label5.Text = "Difference (D h:m:s.ms)";
            // 
            // RadioSetDate
            // 
            this.RadioSetDate.AutoSize = true;
            this.RadioSetDate.Location = new System.Drawing.Point(12, 122);
            this.RadioSetDate.Name = "RadioSetDate";
            this.RadioSetDate.Size = new System.Drawing.Size(219, 17);
            this.RadioSetDate.TabIndex = 3;
            this.RadioSetDate.TabStop = true;
            this.RadioSetDate.Text = "Set Start Date to YY:MM:DD (keep Rest)";
            this.RadioSetDate.UseVisualStyleBackColor = true;
            this.RadioSetDate.CheckedChanged += new System.EventHandler(this.RadioCheckedChanged);
            // 
            // RadioSetStart
            // 
            this.RadioSetStart.AutoSize = true;
            this.RadioSetStart.Checked = true;
            this.RadioSetStart.Location = new System.Drawing.Point(12, 99);
            this.RadioSetStart.Name = "RadioSetStart";
            this.RadioSetStart.Size = new System.Drawing.Size(255, 17);
            this.RadioSetStart.TabIndex = 1;
            this.RadioSetStart.TabStop = true;
            this.RadioSetStart.Text = "Set Start Date and Time to YY:MM:DD hh.mm.ss";
            this.RadioSetStart.UseVisualStyleBackColor = true;
            this.RadioSetStart.CheckedChanged += new System.EventHandler(this.RadioCheckedChanged);
            // 
            // RadioAddRemove
            // 
            this.RadioAddRemove.AutoSize = true;
            this.RadioAddRemove.Location = new System.Drawing.Point(12, 161);
            this.RadioAddRemove.Name = "RadioAddRemove";
            this.RadioAddRemove.Size = new System.Drawing.Size(95, 17);
            this.RadioAddRemove.TabIndex = 6;
            this.RadioAddRemove.TabStop = true;
            this.RadioAddRemove.Text = "Add / Remove";
            this.RadioAddRemove.UseVisualStyleBackColor = true;
            this.RadioAddRemove.CheckedChanged += new System.EventHandler(this.RadioCheckedChanged);
            // 
            // DateStartDateTime
            // 
            this.DateStartDateTime.BackgroundStyle.Class = "DateTimeInputBackground";
            this.DateStartDateTime.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.DateStartDateTime.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.DateStartDateTime.ButtonDropDown.Visible = true;
            this.DateStartDateTime.CustomFormat = "dd.MM.yyyy HH:mm:ss";
            this.DateStartDateTime.DateTimeSelectorVisibility = DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.Both;
            this.DateStartDateTime.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
            this.DateStartDateTime.IsPopupCalendarOpen = false;
            this.DateStartDateTime.Location = new System.Drawing.Point(394, 97);
            this.DateStartDateTime.MonthCalendar.AnnuallyMarkedDates = new System.DateTime[0];
            this.DateStartDateTime.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.DateStartDateTime.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.DateStartDateTime.MonthCalendar.ClearButtonVisible = true;
            this.DateStartDateTime.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.DateStartDateTime.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.DateStartDateTime.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.DateStartDateTime.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.DateStartDateTime.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.DateStartDateTime.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.DateStartDateTime.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.DateStartDateTime.MonthCalendar.DayClickAutoClosePopup = false;
            this.DateStartDateTime.MonthCalendar.DisplayMonth = new System.DateTime(2014, 4, 1, 0, 0, 0, 0);
            this.DateStartDateTime.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.DateStartDateTime.MonthCalendar.MarkedDates = new System.DateTime[0];
            this.DateStartDateTime.MonthCalendar.MonthlyMarkedDates = new System.DateTime[0];
            this.DateStartDateTime.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.DateStartDateTime.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.DateStartDateTime.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.DateStartDateTime.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.DateStartDateTime.MonthCalendar.TodayButtonVisible = true;
            this.DateStartDateTime.MonthCalendar.WeeklyMarkedDays = new System.DayOfWeek[0];
            this.DateStartDateTime.Name = "DateStartDateTime";
            this.DateStartDateTime.ShowUpDown = true;
            this.DateStartDateTime.Size = new System.Drawing.Size(150, 20);
            this.DateStartDateTime.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.DateStartDateTime.TabIndex = 2;
            this.DateStartDateTime.TimeSelectorTimeFormat = DevComponents.Editors.DateTimeAdv.eTimeSelectorFormat.Time24H;
            // 
            // TextNewEndTime
            // 
            this.TextNewEndTime.Border.Class = "TextBoxBorder";
            this.TextNewEndTime.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TextNewEndTime.Location = new System.Drawing.Point(394, 238);
            this.TextNewEndTime.Name = "TextNewEndTime";
            this.TextNewEndTime.PreventEnterBeep = true;
            this.TextNewEndTime.ReadOnly = true;
            this.TextNewEndTime.Size = new System.Drawing.Size(150, 20);
            this.TextNewEndTime.TabIndex = 34;
            this.TextNewEndTime.TabStop = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(271, 243);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 13);
            this.label6.TabIndex = 33;
            this.label6.Text = "New End Time";
            // 
            // TextNewStartTime
            // 
            this.TextNewStartTime.Border.Class = "TextBoxBorder";
            this.TextNewStartTime.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TextNewStartTime.Location = new System.Drawing.Point(106, 238);
            this.TextNewStartTime.Name = "TextNewStartTime";
            this.TextNewStartTime.PreventEnterBeep = true;
            this.TextNewStartTime.ReadOnly = true;
            this.TextNewStartTime.Size = new System.Drawing.Size(150, 20);
            this.TextNewStartTime.TabIndex = 32;
            this.TextNewStartTime.TabStop = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(12, 243);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(80, 13);
            this.label7.TabIndex = 31;
            this.label7.Text = "New Start Time";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(12, 217);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(183, 13);
            this.label8.TabIndex = 30;
            this.label8.Text = "Precalculated Time Information";
            // 
            // DateSetDate
            // 
            this.DateSetDate.BackgroundStyle.Class = "DateTimeInputBackground";
            this.DateSetDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.DateSetDate.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.DateSetDate.ButtonDropDown.Visible = true;
            this.DateSetDate.CustomFormat = "dd.MM.yyyy";
            this.DateSetDate.DateTimeSelectorVisibility = DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.DateSelector;
            this.DateSetDate.Enabled = false;
            this.DateSetDate.IsPopupCalendarOpen = false;
            this.DateSetDate.Location = new System.Drawing.Point(394, 123);
            this.DateSetDate.MonthCalendar.AnnuallyMarkedDates = new System.DateTime[0];
            this.DateSetDate.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.DateSetDate.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.DateSetDate.MonthCalendar.ClearButtonVisible = true;
            this.DateSetDate.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.DateSetDate.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.DateSetDate.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.DateSetDate.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.DateSetDate.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.DateSetDate.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.DateSetDate.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.DateSetDate.MonthCalendar.DisplayMonth = new System.DateTime(2014, 4, 1, 0, 0, 0, 0);
            this.DateSetDate.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.DateSetDate.MonthCalendar.MarkedDates = new System.DateTime[0];
            this.DateSetDate.MonthCalendar.MonthlyMarkedDates = new System.DateTime[0];
            this.DateSetDate.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.DateSetDate.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.DateSetDate.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.DateSetDate.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.DateSetDate.MonthCalendar.TodayButtonVisible = true;
            this.DateSetDate.MonthCalendar.WeeklyMarkedDays = new System.DayOfWeek[0];
            this.DateSetDate.Name = "DateSetDate";
            this.DateSetDate.ShowUpDown = true;
            this.DateSetDate.Size = new System.Drawing.Size(150, 20);
            this.DateSetDate.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.DateSetDate.TabIndex = 4;
            // 
            // CalcTimer
            // 
            this.CalcTimer.Interval = 1000;
            this.CalcTimer.Tick += new System.EventHandler(this.CalcTimerTick);
            // 
            // Output
            // 
            this.Output.Border.Class = "TextBoxBorder";
            this.Output.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.Output.Location = new System.Drawing.Point(12, 274);
            this.Output.Name = "Output";
            this.Output.PreventEnterBeep = true;
            this.Output.ReadOnly = true;
            this.Output.Size = new System.Drawing.Size(371, 20);
            this.Output.TabIndex = 39;
            this.Output.TabStop = false;
            this.Output.Visible = false;
            // 
            // TextDays
            // 
            this.TextDays.BackgroundStyle.Class = "DateTimeInputBackground";
            this.TextDays.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TextDays.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.TextDays.Enabled = false;
            this.TextDays.Location = new System.Drawing.Point(106, 179);
            this.TextDays.MaxValue = 99999;
            this.TextDays.MinValue = -99999;
            this.TextDays.Name = "TextDays";
            this.TextDays.ShowUpDown = true;
            this.TextDays.Size = new System.Drawing.Size(83, 20);
            this.TextDays.TabIndex = 7;
            // 
            // TextTimeHour
            // 
            this.TextTimeHour.BackgroundStyle.Class = "DateTimeInputBackground";
            this.TextTimeHour.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TextTimeHour.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.TextTimeHour.Enabled = false;
            this.TextTimeHour.Location = new System.Drawing.Point(195, 179);
            this.TextTimeHour.MaxValue = 99999;
            this.TextTimeHour.MinValue = -99999;
            this.TextTimeHour.Name = "TextTimeHour";
            this.TextTimeHour.ShowUpDown = true;
            this.TextTimeHour.Size = new System.Drawing.Size(83, 20);
            this.TextTimeHour.TabIndex = 8;
            // 
            // TextTimeMin
            // 
            this.TextTimeMin.BackgroundStyle.Class = "DateTimeInputBackground";
            this.TextTimeMin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TextTimeMin.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.TextTimeMin.Enabled = false;
            this.TextTimeMin.Location = new System.Drawing.Point(284, 179);
            this.TextTimeMin.MaxValue = 99999;
            this.TextTimeMin.MinValue = -99999;
            this.TextTimeMin.Name = "TextTimeMin";
            this.TextTimeMin.ShowUpDown = true;
            this.TextTimeMin.Size = new System.Drawing.Size(83, 20);
            this.TextTimeMin.TabIndex = 9;
            // 
            // TextTimeSec
            // 
            this.TextTimeSec.BackgroundStyle.Class = "DateTimeInputBackground";
            this.TextTimeSec.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TextTimeSec.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.TextTimeSec.Enabled = false;
            this.TextTimeSec.Location = new System.Drawing.Point(374, 179);
            this.TextTimeSec.MaxValue = 99999;
            this.TextTimeSec.MinValue = -99999;
            this.TextTimeSec.Name = "TextTimeSec";
            this.TextTimeSec.ShowUpDown = true;
            this.TextTimeSec.Size = new System.Drawing.Size(83, 20);
            this.TextTimeSec.TabIndex = 10;
            // 
            // TextTimeMsec
            // 
            this.TextTimeMsec.BackgroundStyle.Class = "DateTimeInputBackground";
            this.TextTimeMsec.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TextTimeMsec.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.TextTimeMsec.Enabled = false;
            this.TextTimeMsec.Location = new System.Drawing.Point(463, 179);
            this.TextTimeMsec.MaxValue = 999;
            this.TextTimeMsec.MinValue = 0;
            this.TextTimeMsec.Name = "TextTimeMsec";
            this.TextTimeMsec.ShowUpDown = true;
            this.TextTimeMsec.Size = new System.Drawing.Size(81, 20);
            this.TextTimeMsec.TabIndex = 11;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(127, 163);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(31, 13);
            this.label3.TabIndex = 45;
            this.label3.Text = "Days";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(212, 163);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(35, 13);
            this.label9.TabIndex = 46;
            this.label9.Text = "Hours";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(302, 163);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(44, 13);
            this.label10.TabIndex = 47;
            this.label10.Text = "Minutes";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(388, 163);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(49, 13);
            this.label11.TabIndex = 48;
            this.label11.Text = "Seconds";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(468, 163);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(69, 13);
            this.label12.TabIndex = 49;
            this.label12.Text = "Milli Seconds";
            // 
            // TextStartTime
            // 
            this.TextStartTime.Border.Class = "TextBoxBorder";
            this.TextStartTime.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TextStartTime.Location = new System.Drawing.Point(106, 30);
            this.TextStartTime.Name = "TextStartTime";
            this.TextStartTime.PreventEnterBeep = true;
            this.TextStartTime.ReadOnly = true;
            this.TextStartTime.Size = new System.Drawing.Size(150, 20);
            this.TextStartTime.TabIndex = 50;
            this.TextStartTime.TabStop = false;
            // 
            // TimeChangeStart
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(556, 302);
            this.Controls.Add(this.TextStartTime);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.TextTimeMsec);
            this.Controls.Add(this.TextTimeSec);
            this.Controls.Add(this.TextTimeMin);
            this.Controls.Add(this.TextTimeHour);
            this.Controls.Add(this.TextDays);
            this.Controls.Add(this.Output);
            this.Controls.Add(this.DateSetDate);
            this.Controls.Add(this.TextNewEndTime);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.TextNewStartTime);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.DateStartDateTime);
            this.Controls.Add(this.RadioAddRemove);
            this.Controls.Add(this.RadioSetStart);
            this.Controls.Add(this.RadioSetDate);
            this.Controls.Add(this.TextDiffDetailTime);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.TextDiffSecTime);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.TextEndTime);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.SampleHeader);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "TimeChangeStart";
            this.Text = "Change Time";
            ((System.ComponentModel.ISupportInitialize)(this.DateStartDateTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateSetDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextDays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextTimeHour)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextTimeMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextTimeSec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextTimeMsec)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label SampleHeader;
        private DevComponents.DotNetBar.Controls.TextBoxX TextEndTime;
        private System.Windows.Forms.Label label2;
        private DevComponents.DotNetBar.Controls.TextBoxX TextDiffSecTime;
        private System.Windows.Forms.Label label4;
        private DevComponents.DotNetBar.Controls.TextBoxX TextDiffDetailTime;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.RadioButton RadioSetDate;
        private System.Windows.Forms.RadioButton RadioSetStart;
        private System.Windows.Forms.RadioButton RadioAddRemove;
        private DevComponents.Editors.DateTimeAdv.DateTimeInput DateStartDateTime;
        private DevComponents.DotNetBar.Controls.TextBoxX TextNewEndTime;
        private System.Windows.Forms.Label label6;
        private DevComponents.DotNetBar.Controls.TextBoxX TextNewStartTime;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private DevComponents.Editors.DateTimeAdv.DateTimeInput DateSetDate;
        private System.Windows.Forms.Timer CalcTimer;
        private DevComponents.DotNetBar.Controls.TextBoxX Output;
        private DevComponents.Editors.IntegerInput TextDays;
        private DevComponents.Editors.IntegerInput TextTimeHour;
        private DevComponents.Editors.IntegerInput TextTimeMin;
        private DevComponents.Editors.IntegerInput TextTimeSec;
        private DevComponents.Editors.IntegerInput TextTimeMsec;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private DevComponents.DotNetBar.Controls.TextBoxX TextStartTime;
    }
}
