namespace BranoNex
{
    public partial class MainForm
    {
        private void InitializeComponentPart5()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.SeriesPopupOffsetMaxSpin.Location = new System.Drawing.Point(350, 406);
            this.SeriesPopupOffsetMaxSpin.Name = "SeriesPopupOffsetMaxSpin";
            this.SeriesPopupOffsetMaxSpin.ShowUpDown = true;
            this.SeriesPopupOffsetMaxSpin.Size = new System.Drawing.Size(80, 20);
            this.SeriesPopupOffsetMaxSpin.TabIndex = 15;
            this.SeriesPopupOffsetMaxSpin.ValueChanged += new System.EventHandler(this.SeriesPopupOffsetMaxSpinValueChanged);
            // 
            // labelItem12
            // 
            this.labelItem12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.labelItem12.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.labelItem12.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.labelItem12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.labelItem12.Name = "labelItem12";
            this.labelItem12.PaddingBottom = 1;
            this.labelItem12.PaddingLeft = 10;
            this.labelItem12.PaddingTop = 1;
            this.labelItem12.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.labelItem12.Text = "Minimum";
            // 
            // controlContainerItem3
            // 
            this.controlContainerItem3.AllowItemResize = true;
            this.controlContainerItem3.Control = this.SeriesPopupOffsetMinSpin;
            this.controlContainerItem3.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem3.Name = "controlContainerItem3";
            this.controlContainerItem3.Text = "MinOffset";
            // 
            // SeriesPopupOffsetMinSpin
            // 
            // 
            // 
            // 
            this.SeriesPopupOffsetMinSpin.BackgroundStyle.Class = "DateTimeInputBackground";
            this.SeriesPopupOffsetMinSpin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.SeriesPopupOffsetMinSpin.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.SeriesPopupOffsetMinSpin.Location = new System.Drawing.Point(431, 326);
            this.SeriesPopupOffsetMinSpin.Name = "SeriesPopupOffsetMinSpin";
            this.SeriesPopupOffsetMinSpin.ShowUpDown = true;
            this.SeriesPopupOffsetMinSpin.Size = new System.Drawing.Size(80, 20);
            this.SeriesPopupOffsetMinSpin.TabIndex = 14;
            this.SeriesPopupOffsetMinSpin.ValueChanged += new System.EventHandler(this.SeriesPopupOffsetMinSpinValueChanged);
            // 
            // SeriesPopupOffsetReset
            // 
            this.SeriesPopupOffsetReset.BeginGroup = true;
            this.SeriesPopupOffsetReset.Name = "SeriesPopupOffsetReset";
            this.SeriesPopupOffsetReset.Text = "Reset Offset";
            this.SeriesPopupOffsetReset.Click += new System.EventHandler(this.SeriesPopupOffsetResetClick);
            // 
            // SeriesPopupNumber
            // 
            this.SeriesPopupNumber.Name = "SeriesPopupNumber";
            this.SeriesPopupNumber.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.SeriesPopupNumberNone,
            this.SeriesPopupNumberOne,
            this.SeriesPopupNumberTwo,
            this.SeriesPopupNumberThree,
            this.SeriesPopupNumberAuto});
            this.SeriesPopupNumber.Text = "Numberformat";
            // 
            // SeriesPopupNumberNone
            // 
            this.SeriesPopupNumberNone.AutoCheckOnClick = true;
            this.SeriesPopupNumberNone.Name = "SeriesPopupNumberNone";
            this.SeriesPopupNumberNone.Tag = "1";
            this.SeriesPopupNumberNone.Text = "0";
            this.SeriesPopupNumberNone.CheckedChanged += new System.EventHandler(this.SeriesPopupNumberCheckedChanged);
            // 
            // SeriesPopupNumberOne
            // 
            this.SeriesPopupNumberOne.AutoCheckOnClick = true;
            this.SeriesPopupNumberOne.Name = "SeriesPopupNumberOne";
            this.SeriesPopupNumberOne.Tag = "2";
            this.SeriesPopupNumberOne.Text = "0.0";
            this.SeriesPopupNumberOne.CheckedChanged += new System.EventHandler(this.SeriesPopupNumberCheckedChanged);
            // 
            // SeriesPopupNumberTwo
            // 
            this.SeriesPopupNumberTwo.AutoCheckOnClick = true;
            this.SeriesPopupNumberTwo.Name = "SeriesPopupNumberTwo";
            this.SeriesPopupNumberTwo.Tag = "3";
            this.SeriesPopupNumberTwo.Text = "0.00";
            this.SeriesPopupNumberTwo.CheckedChanged += new System.EventHandler(this.SeriesPopupNumberCheckedChanged);
            // 
            // SeriesPopupNumberThree
            // 
            this.SeriesPopupNumberThree.AutoCheckOnClick = true;
            this.SeriesPopupNumberThree.Name = "SeriesPopupNumberThree";
            this.SeriesPopupNumberThree.Tag = "4";
            this.SeriesPopupNumberThree.Text = "0.000";
            this.SeriesPopupNumberThree.CheckedChanged += new System.EventHandler(this.SeriesPopupNumberCheckedChanged);
            // 
            // SeriesPopupNumberAuto
            // 
            this.SeriesPopupNumberAuto.AutoCheckOnClick = true;
            this.SeriesPopupNumberAuto.BeginGroup = true;
            this.SeriesPopupNumberAuto.Name = "SeriesPopupNumberAuto";
            this.SeriesPopupNumberAuto.Tag = "5";
            this.SeriesPopupNumberAuto.Text = "Automatic";
            this.SeriesPopupNumberAuto.CheckedChanged += new System.EventHandler(this.SeriesPopupNumberCheckedChanged);
            // 
            // SeriesPopupInvert
            // 
            this.SeriesPopupInvert.AutoCheckOnClick = true;
            this.SeriesPopupInvert.Name = "SeriesPopupInvert";
            this.SeriesPopupInvert.Text = "Invert";
            this.SeriesPopupInvert.CheckedChanged += new System.EventHandler(this.SeriesPopupInvertCheckedChanged);
            // 
            // SeriesPopupLogarithmic
            // 
            this.SeriesPopupLogarithmic.AutoCheckOnClick = true;
            this.SeriesPopupLogarithmic.Name = "SeriesPopupLogarithmic";
            this.SeriesPopupLogarithmic.Text = "Logarithmic";
            this.SeriesPopupLogarithmic.CheckedChanged += new System.EventHandler(this.SeriesPopupLogarithmicCheckedChanged);
            // 
            // SeriesPopupOtherSide
            // 
            this.SeriesPopupOtherSide.AutoCheckOnClick = true;
            this.SeriesPopupOtherSide.Name = "SeriesPopupOtherSide";
            this.SeriesPopupOtherSide.Text = "Other side";
            this.SeriesPopupOtherSide.CheckedChanged += new System.EventHandler(this.SeriesPopupOtherSideCheckedChanged);
            // 
            // SeriesPopupEditAxis
            // 
            this.SeriesPopupEditAxis.BeginGroup = true;
            this.SeriesPopupEditAxis.Image = global::BranoNex.Properties.Resources.AxisEdit;
            this.SeriesPopupEditAxis.Name = "SeriesPopupEditAxis";
            this.SeriesPopupEditAxis.Text = "Edit Axis ...";
            this.SeriesPopupEditAxis.Click += new System.EventHandler(this.ChartYAxisDialogClick);
            // 
            // labelItem7
            // 
            this.labelItem7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.labelItem7.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.labelItem7.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.labelItem7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.labelItem7.Name = "labelItem7";
            this.labelItem7.PaddingBottom = 1;
            this.labelItem7.PaddingLeft = 10;
            this.labelItem7.PaddingTop = 1;
            this.labelItem7.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.labelItem7.Text = "Series";
            // 
            // SeriesPopupDelete
            // 
            this.SeriesPopupDelete.Enabled = false;
            this.SeriesPopupDelete.Image = global::BranoNex.Properties.Resources.ProjectLöschen;
            this.SeriesPopupDelete.Name = "SeriesPopupDelete";
            this.SeriesPopupDelete.Text = "Delete";
            this.SeriesPopupDelete.Click += new System.EventHandler(this.ChartSeriesDeleteClick);
            // 
            // bar2
            // 
            this.bar2.AccessibleDescription = "DotNetBar Bar (bar2)";
            this.bar2.AccessibleName = "DotNetBar Bar";
            this.bar2.AccessibleRole = System.Windows.Forms.AccessibleRole.StatusBar;
            this.bar2.AntiAlias = true;
            this.bar2.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.bar2.CanCustomize = false;
            this.bar2.CanDockBottom = false;
            this.bar2.CanDockDocument = true;
            this.bar2.CanDockLeft = false;
            this.bar2.CanDockRight = false;
            this.bar2.CanDockTab = false;
            this.bar2.CanDockTop = false;
            this.bar2.CanMove = false;
            this.bar2.CanReorderTabs = false;
            this.bar2.CanUndock = false;
            this.bar2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bar2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bar2.GrabHandleStyle = DevComponents.DotNetBar.eGrabHandleStyle.ResizeHandle;
            this.bar2.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.StatusText,
            this.itemContainer8});
            this.bar2.Location = new System.Drawing.Point(5, 724);
            this.bar2.Name = "bar2";
            this.bar2.PaddingTop = 0;
            this.bar2.Size = new System.Drawing.Size(1205, 16);
            this.bar2.Stretch = true;
            this.bar2.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.bar2.TabIndex = 12;
            this.bar2.TabStop = false;
            this.bar2.Text = "bar2";
            // 
            // StatusText
            // 
            this.StatusText.Name = "StatusText";
            this.StatusText.Stretch = true;
            this.StatusText.Text = "Status Text";
            // 
            // itemContainer8
            // 
            // 
            // 
            // 
            this.itemContainer8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer8.Name = "itemContainer8";
            this.itemContainer8.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.TreeUpdateLabel});
            // 
            // 
            // 
            this.itemContainer8.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // TreeUpdateLabel
            // 
            this.TreeUpdateLabel.BackColor = System.Drawing.Color.Transparent;
            this.TreeUpdateLabel.Name = "TreeUpdateLabel";
            this.TreeUpdateLabel.Text = " Upd";
            // 
            // StatusTimer
            // 
            this.StatusTimer.Interval = 5000;
            this.StatusTimer.Tick += new System.EventHandler(this.StatusTimerTick);
            // 
            // buttonItem19
            // 
            this.buttonItem19.Name = "buttonItem19";
            this.buttonItem19.Text = "buttonItem19";
            // 
            // buttonItem2
            // 
            this.buttonItem2.Name = "buttonItem2";
            this.buttonItem2.Text = "buttonItem2";
            // 
            // buttonItem17
            // 
            this.buttonItem17.Name = "buttonItem17";
            this.buttonItem17.Text = "buttonItem17";
            // 
            // LvTooltips
            // 
            this.LvTooltips.DefaultTooltipSettings = new DevComponents.DotNetBar.SuperTooltipInfo("", "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Office2003);
            this.LvTooltips.DelayTooltipHideDuration = 1500;
            this.LvTooltips.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.LvTooltips.MarkupLinkClick += new DevComponents.DotNetBar.MarkupLinkClickEventHandler(this.SuperTooltipMarkupLinkClick);
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1215, 742);
            this.Controls.Add(this.contextMenuBar1);
            this.Controls.Add(this.dockRight);
            this.Controls.Add(this.dockLeft);
            this.Controls.Add(this.Ribbon);
            this.Controls.Add(this.dockTop);
            this.Controls.Add(this.dockButton);
            this.Controls.Add(this.dockSite5);
            this.Controls.Add(this.dockSite6);
            this.Controls.Add(this.dockSite7);
            this.Controls.Add(this.dockSite8);
            this.Controls.Add(this.bar2);
            this.EnableGlass = false;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.Name = "MainForm";
            this.Text = "LogView Studio";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainFormFormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.MdiChildActivate += new System.EventHandler(this.MainFormMdiChildActivate);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.Ribbon.ResumeLayout(false);
            this.Ribbon.PerformLayout();
            this.ToolsPanel.ResumeLayout(false);
            this.ribbonPanel1.ResumeLayout(false);
            this.ExportPanel.ResumeLayout(false);
            this.ViewPanel.ResumeLayout(false);
            this.ProjectPanel.ResumeLayout(false);
            this.HelpPanel.ResumeLayout(false);
            this.dockButton.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BarBottom)).EndInit();
            this.BarBottom.ResumeLayout(false);
            this.LoggingBarContainer.ResumeLayout(false);
            this.dockLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BarLeft)).EndInit();
            this.BarLeft.ResumeLayout(false);
            this.ProjectBarContainer.ResumeLayout(false);
            this.panelEx2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ProjTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar4)).EndInit();
            this.dockRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BarRight)).EndInit();
            this.BarRight.ResumeLayout(false);
            this.ChartControlBarContainer.ResumeLayout(false);
            this.ChartControlBarContainer.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bar3)).EndInit();
            this.MeasureBarContainer.ResumeLayout(false);
            this.PropertiesBarContainer.ResumeLayout(false);
            this.PropertiesBarContainer.PerformLayout();
            this.panelDockContainer1.ResumeLayout(false);
            this.panelEx3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SeriesPopupEndvalueMaxSpin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SeriesPopupEndvalueMinSpin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SeriesPopupOffsetMaxSpin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SeriesPopupOffsetMinSpin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar2)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
