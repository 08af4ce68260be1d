/*
 * Handles the chart series context menu, the export menus for datasets, charts and screenshots,
 * and the help, contact and about menu items of the main form. When the series popup opens, it
 * copies the selected series and its vertical axis from ChartListBox into the popup's check items,
 * color picker and spin boxes while the shared seriesPopupPrepare flag is set. Most change
 * handlers return at once while that flag is set, so filling the controls does not write back to
 * the chart. Outside that phase they apply the control's value to the selected series or its axes.
 * Many handlers serve several buttons and choose their action from the string in the sender's Tag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using BranoNex.ProjectItems;
using BranoNex.Views;
using Node = DevComponents.AdvTree.Node;
using DevComponents.DotNetBar.Controls;
using Steema.TeeChart.Editors;
using Steema.TeeChart.Styles;
using Steema.TeeChart;
using BranoNex.Dialogs;

namespace BranoNex {
   public partial class MainForm: RibbonForm {

      #region chart button handling

      /// <summary>
      /// Show the editor for the currently selected chart series
      /// </summary>
      private void ChartSeriesDialogClick(object sender, EventArgs e) {
         // The editor is hosted in a plain 400x300 form and shown modally, so the main form is
         // blocked until it is closed.
         var ser = ChartListBox.SelectedSeries;
         if(ser != null) {
            var frm = new Form { ShowInTaskbar = false, Width = 400, Height = 300 };
            // HideSourceTab is set on the SeriesEditor type before the editor is constructed, so
            // the editor built on the next line opens without the source tab.
            SeriesEditor.HideSourceTab = true;
            new SeriesEditor(ChartListBox.SelectedSeries, frm);
            frm.Text = "Axis Editor : " + ChartListBox.SelectedSeries.Title;
            frm.ShowDialog();
         }
      }

      /// <summary>
      /// Delete the currently selected chart series
      /// </summary>
      private void ChartSeriesDeleteClick(object sender, EventArgs e) {
         ChartListBox.DeleteSeries();
      }
      #endregion

      private void SeriesMenuPopupOpen(object sender, PopupOpenEventArgs e) {
         // An empty list cancels the popup before the prepare flag is touched, so no menu appears.
         if(ChartListBox.Items.Count == 0) {
            e.Cancel = true;
            return;
         }

         // Raised before any control is filled, because setting Checked, SelectedColor or Value
         // raises the change handlers below, and they must not write the values they are being
         // filled from back to the series.
         seriesPopupPrepare = true;
         var ser = ChartListBox.SelectedSeries;
         if(ser == null) {
            e.Cancel = true;
            return;
         }
         var yax = ChartListBox.SelectedSeries.GetVertAxis;
         SeriesPopupActive.Checked = ser.Active;
         SeriesPopupColorPicker.SelectedColor = ser.Color;
         // This compares the direct base type only, so a series type that derives from BaseLine
         // through an intermediate class leaves the line width items disabled.
         SeriesPopupLineWidth.Enabled = ser.GetType().BaseType == typeof(BaseLine);
         if(ser.GetType().BaseType == typeof(BaseLine)) {
            SeriesPopupLineSize1.Checked = ((BaseLine)ser).LinePen.Width == 1;
            SeriesPopupLineSize2.Checked = ((BaseLine)ser).LinePen.Width == 2;
            SeriesPopupLineSize3.Checked = ((BaseLine)ser).LinePen.Width == 3;
         }
         SeriesPopupGridHorizontalMajor.Checked = ser.GetHorizAxis.Grid.Visible;
         SeriesPopupGridHorizontalMinor.Checked = ser.GetHorizAxis.MinorGrid.Visible;
         SeriesPopupGridVerticalMajor.Checked = ser.GetVertAxis.Grid.Visible;
         SeriesPopupGridVerticalMinor.Checked = ser.GetVertAxis.MinorGrid.Visible;
         // The "both" items are checked only when the horizontal and the vertical grid are visible
         // together; if only one is shown, the item stays unchecked.
         SeriesPopupGridBothMajor.Checked = ser.GetHorizAxis.Grid.Visible && ser.GetVertAxis.Grid.Visible;
         SeriesPopupGridBothMinor.Checked = ser.GetHorizAxis.MinorGrid.Visible && ser.GetVertAxis.MinorGrid.Visible;
         // The DrawAllPoints item is enabled only when the series is exactly a FastLine; for any
         // other type it is disabled and unchecked.
         SeriesPopupDrawAllPoints.Enabled = ser.GetType() == typeof(FastLine);
         SeriesPopupDrawAllPoints.Checked = ser.GetType() == typeof(FastLine) && ((FastLine)ser).DrawAllPoints;
         SeriesPopupEndvalueAuto.Checked = yax.Automatic;
         SeriesPopupEndvalueMaxAuto.Checked = yax.AutomaticMaximum;
         SeriesPopupEndvalueMinAuto.Checked = yax.AutomaticMinimum;
         SeriesPopupEndvalueMaxRound.Checked = yax.MaximumRound;
         SeriesPopupEndvalueMinRound.Checked = yax.MinimumRound;
         // The comparison uses a small tolerance instead of equality, so a maximum stored as 0.0
         // (for example by the "max to 0" item) checks this item, and so does a value within 1e-9
         // of zero.
         SeriesPopupEndvalueMaxTo0.Checked = Math.Abs(yax.Maximum) < 1e-9;
         SeriesPopupEndvalueMinTo0.Checked = Math.Abs(yax.Minimum) < 1e-9;
         SeriesPopupEndvalueMaxSpin.Value = yax.Maximum;
         SeriesPopupEndvalueMinSpin.Value = yax.Minimum;
         SeriesPopupOffsetMaxSpin.Value = yax.MaximumOffset;
         SeriesPopupOffsetMinSpin.Value = yax.MinimumOffset;
         // Exactly one of these items is checked when the label format matches one of the five
         // preset strings. A custom format checks none of them.
         SeriesPopupNumberAuto.Checked = yax.Labels.ValueFormat == "#,##0.###";
         SeriesPopupNumberNone.Checked = yax.Labels.ValueFormat == "0";
         SeriesPopupNumberOne.Checked = yax.Labels.ValueFormat == "0.0";
         SeriesPopupNumberTwo.Checked = yax.Labels.ValueFormat == "0.00";
         SeriesPopupNumberThree.Checked = yax.Labels.ValueFormat == "0.000";
         SeriesPopupInvert.Checked = yax.Inverted;
         SeriesPopupLogarithmic.Checked = yax.Logarithmic;
         SeriesPopupOtherSide.Checked = yax.OtherSide;
         seriesPopupPrepare = false;

         var cl = (ViewRawChart)ChartListBox.Chart.Parent;
         cl.SetAxisStyle(cl.CurrentAxisViewType); // reload the defaults

      }

      private void SeriesPopupActiveCheckedChanged(object sender, EventArgs e) {
         if(seriesPopupPrepare)
            return;

         Series ser = ChartListBox.SelectedSeries;
         ser.Active = SeriesPopupActive.Checked;
      }

      private void SeriesPopupColorPickerSelectedColorChanged(object sender, EventArgs e) {
         if(seriesPopupPrepare)
            return;

         Series ser = ChartListBox.SelectedSeries;
         ser.Color = SeriesPopupColorPicker.SelectedColor;
         // A new color goes to the series and to the pen of its vertical axis, so the axis line
         // keeps the series color.
         ser.GetVertAxis.AxisPen.Color = SeriesPopupColorPicker.SelectedColor;
      }

      private void SeriesPopupLineSizeCheckedChanged(object sender, EventArgs e) {
         if(seriesPopupPrepare)
            return;

         Series ser = ChartListBox.SelectedSeries;
         // Tags "1" to "3" give the pen width in pixels, and any other tag falls back to width 1.
         // The cast to BaseLine relies on the popup having disabled these items for other series
         // types.
         switch(((ButtonItem)sender).Tag.ToString()) {
            case "1" : ((BaseLine)ser).LinePen.Width = 1; break;
            case "2" : ((BaseLine)ser).LinePen.Width = 2; break;
            case "3" : ((BaseLine)ser).LinePen.Width = 3; break;
            default : ((BaseLine)ser).LinePen.Width = 1; break;
         }
      }

      private void SeriesPopupGridCheckedChanged(object sender, EventArgs e) {
         if(seriesPopupPrepare)
            return;

         Series ser = ChartListBox.SelectedSeries;
         // Tags "1" and "2" set the vertical axis major and minor grid, and "3" and "4" the
         // horizontal ones. Tags "5" and "6" set major or minor on both axes at once. Tag "7"
         // hides all four grids whatever its own Checked state is.
         switch(((ButtonItem)sender).Tag.ToString()) {
            case "1": ser.GetVertAxis.Grid.Visible = ((ButtonItem)sender).Checked; break;
            case "2": ser.GetVertAxis.MinorGrid.Visible = ((ButtonItem)sender).Checked; break;
            case "3": ser.GetHorizAxis.Grid.Visible = ((ButtonItem)sender).Checked; break;
            case "4": ser.GetHorizAxis.MinorGrid.Visible = ((ButtonItem)sender).Checked; break;
            case "5": ser.GetVertAxis.Grid.Visible = ((ButtonItem)sender).Checked;
               ser.GetHorizAxis.Grid.Visible = ((ButtonItem)sender).Checked; break;
            case "6": ser.GetVertAxis.MinorGrid.Visible = ((ButtonItem)sender).Checked;
               ser.GetHorizAxis.MinorGrid.Visible = ((ButtonItem)sender).Checked; break;
            case "7": ser.GetVertAxis.Grid.Visible = false;
               ser.GetHorizAxis.Grid.Visible = false;
               ser.GetVertAxis.MinorGrid.Visible = false;
               ser.GetHorizAxis.MinorGrid.Visible = false; break;
         }
      }

      /// <summary>
      /// Opens the TeeChart pen editor for one grid pen, with tags numbered as in the grid
      /// visibility handler. Other tags open nothing.
      /// </summary>
      private void SeriesPopupGridEditClick(object sender, EventArgs e) {
         Series ser = ChartListBox.SelectedSeries;
         switch(((ButtonItem)sender).Tag.ToString()) {
            case "1": PenEditor.Edit(ser.GetVertAxis.Grid); break;
            case "2": PenEditor.Edit(ser.GetVertAxis.MinorGrid); break;
            case "3": PenEditor.Edit(ser.GetHorizAxis.Grid); break;
            case "4": PenEditor.Edit(ser.GetHorizAxis.MinorGrid); break;
         }
      }

      private void SeriesPopupDrawAllPointsCheckedChanged(object sender, EventArgs e) {
         Series ser = ChartListBox.SelectedSeries;
         if(ser.GetType() == typeof(FastLine)) {
            ((FastLine)ser).DrawAllPoints = SeriesPopupDrawAllPoints.Checked;
         }
      }

      private void SeriesPopupEndvalueClick(object sender, EventArgs e) {
         if(seriesPopupPrepare)
            return;

         Series ser = ChartListBox.SelectedSeries;
         Axis yax = ser.GetVertAxis;
         // Tag "1" switches all three automatic flags together. Tags "2" and "3" set the maximum
         // and tags "5" and "6" the minimum. Tags "4" and "7" pin one end to zero and clear its
         // automatic and rounding flags, so the fixed 0.0 is not recomputed or rounded away. For
         // example, with all data values negative, tag "4" puts the top of the axis at 0.
         switch(((ButtonItem)sender).Tag.ToString()) {
            case "1":
               yax.Automatic = ((ButtonItem)sender).Checked;
               yax.AutomaticMaximum = ((ButtonItem)sender).Checked;
               yax.AutomaticMinimum = ((ButtonItem)sender).Checked;
               break;
            case "2":
               yax.AutomaticMaximum = ((ButtonItem)sender).Checked;
               break;
            case "3":
               yax.MaximumRound = ((ButtonItem)sender).Checked;
               break;
            case "4":
               yax.AutomaticMaximum = false;
               yax.MaximumRound = false;
               yax.Maximum = 0.0;
               break;
            case "5":
               yax.AutomaticMinimum = ((ButtonItem)sender).Checked;
               break;
            case "6":
               yax.MinimumRound = ((ButtonItem)sender).Checked;
               break;
            case "7":
               yax.AutomaticMinimum = false;
               yax.MinimumRound = false;
               yax.Minimum = 0.0;
               break;
         }
      }

      private void SeriesPopupEndvalueMaxSpinValueChanged(object sender, EventArgs e) {
         if(seriesPopupPrepare)
            return;

         Series ser = ChartListBox.SelectedSeries;
         Axis yax = ser.GetVertAxis;
         // Automatic maximum is switched off before the value is assigned, so the axis keeps the
         // typed maximum instead of computing its own.
         yax.AutomaticMaximum = false;
         yax.Maximum = SeriesPopupEndvalueMaxSpin.Value;
      }

      private void SeriesPopupEndvalueMinSpinValueChanged(object sender, EventArgs e) {
         if(seriesPopupPrepare)
            return;

         Series ser = ChartListBox.SelectedSeries;
         Axis yax = ser.GetVertAxis;
         // Same order as for the maximum: automatic minimum goes off first, so the typed minimum
         // holds.
         yax.AutomaticMinimum = false;
         yax.Minimum = SeriesPopupEndvalueMinSpin.Value;
      }

      private void SeriesPopupOffsetMaxSpinValueChanged(object sender, EventArgs e) {
         if(seriesPopupPrepare)
            return;

         Series ser = ChartListBox.SelectedSeries;
         Axis yax = ser.GetVertAxis;
         // The spin value is passed to the axis offset unchanged, with automatic scaling left as
         // it is.
         yax.MaximumOffset = SeriesPopupOffsetMaxSpin.Value;
      }

      private void SeriesPopupOffsetMinSpinValueChanged(object sender, EventArgs e) {
         if(seriesPopupPrepare)
            return;

         Series ser = ChartListBox.SelectedSeries;
         Axis yax = ser.GetVertAxis;
         yax.MinimumOffset = SeriesPopupOffsetMinSpin.Value;
      }

      private void SeriesPopupOffsetResetClick(object sender, EventArgs e) {
         if(seriesPopupPrepare)
            return;

         Series ser = ChartListBox.SelectedSeries;
         Axis yax = ser.GetVertAxis;
         // Both axis offsets go back to zero. The spin boxes are updated only the next time the
         // popup opens.
         yax.MinimumOffset = 0;
         yax.MaximumOffset = 0;
      }

      private void SeriesPopupNumberCheckedChanged(object sender, EventArgs e) {
         if(seriesPopupPrepare)
            return;

         Series ser = ChartListBox.SelectedSeries;
         Axis yax = ser.GetVertAxis;
         // Tags "1" to "4" give 0 to 3 fixed decimals, and tag "5" gives the grouped format with
         // up to three decimals. These are the same strings that the popup-open handler compares
         // against.
         switch(((ButtonItem)sender).Tag.ToString()) {
            case "1": yax.Labels.ValueFormat = "0"; break;
            case "2": yax.Labels.ValueFormat = "0.0"; break;
            case "3": yax.Labels.ValueFormat = "0.00"; break;
            case "4": yax.Labels.ValueFormat = "0.000"; break;
            case "5": yax.Labels.ValueFormat = "#,##0.###"; break;
         }
         // The chart is refreshed explicitly so the axis labels are redrawn with the new format.
         ChartListBox.Chart.Refresh();
      }

      private void SeriesPopupInvertCheckedChanged(object sender, EventArgs e) {
         if(seriesPopupPrepare)
            return;

         Series ser = ChartListBox.SelectedSeries;
         Axis yax = ser.GetVertAxis;
         yax.Inverted = ((ButtonItem)sender).Checked;
      }

      private void SeriesPopupLogarithmicCheckedChanged(object sender, EventArgs e) {
         if(seriesPopupPrepare)
            return;

         Series ser = ChartListBox.SelectedSeries;
         Axis yax = ser.GetVertAxis;
         yax.Logarithmic = ((ButtonItem)sender).Checked;
      }

      private void SeriesPopupOtherSideCheckedChanged(object sender, EventArgs e) {
         if(seriesPopupPrepare)
            return;

         Series ser = ChartListBox.SelectedSeries;
         Axis yax = ser.GetVertAxis;
         yax.OtherSide = ((ButtonItem)sender).Checked;
         // The chart is refreshed explicitly so the axis is redrawn on the side that was just
         // chosen.
         ChartListBox.Chart.Refresh();
      }

      private void ExportDatasetClick(object sender, EventArgs e) {
         Node n = ProjTree.SelectedNode;
         // The check compares the exact runtime type, so the export runs only when the tag is a
         // RawDataset itself and not a subclass of it.
         if (n != null && n.Tag.GetType()== typeof(RawDataset)) {
            var dataset = (RawDataset)n.Tag;
            var type = ExportDialog.ExportTypes.None;
            // The tag is lowercased, so "CSV" and "csv" both match. An unknown tag leaves the type
            // as None, and the dialog still opens with that type.
            switch (((ButtonItem)sender).Tag.ToString().ToLower()) {
               case "csv": type = ExportDialog.ExportTypes.DatasetCsv;
                  break;
               case "kml":type = ExportDialog.ExportTypes.DatasetKml;
                  break;
               case "xml":type = ExportDialog.ExportTypes.DatasetXml;
                  break;
               case "json": type = ExportDialog.ExportTypes.DatasetJson;
                  break;
               case "xls": type = ExportDialog.ExportTypes.DatasetExcel;
                  break;
            }
            // The dialog is shown modeless, so the main form stays usable while the export dialog
            // is open.
            var frm = new ExportDialog(type, proj.ConnectionString, dataset);
            frm.Show();
         } else {
            MessageBoxEx.Show("<b>Not a valid Dataset Item</b><br/><br/>A KML Export can only be generated for a Dataset.<br/>Please select a Dataset from the Project Tree and try again." , @"Wrong Item selected", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
         }
      }

      private void ExportChartToGraphicClick(object sender, EventArgs e) {
         Node n = ProjTree.SelectedNode;
         if(n != null && n.Tag.GetType() == typeof(PiChart)) {
            var chart = (PiChart)n.Tag;
            // The object initializer passes the drawn chart from the item's view form. This relies
            // on that view form being a ViewRawChart. If another node is selected, nothing happens
            // and no message is shown.
            var frm = new ExportDialog(ExportDialog.ExportTypes.ChartPicture, proj.ConnectionString, chart) {
               Chart = ((ViewRawChart)chart.ViewForm).DrawChart
            };
            frm.ShowDialog();
         }
      }

      private void ExportChartToCsvClick(object sender, EventArgs e) {
         Node n = ProjTree.SelectedNode;
         if(n != null && n.Tag.GetType() == typeof(PiChart)) {
            var chart = (PiChart)n.Tag;
            var frm = new ExportDialog(ExportDialog.ExportTypes.ChartCsv, proj.ConnectionString, chart) {
               Chart = ((ViewRawChart)chart.ViewForm).DrawChart
            };
            frm.ShowDialog();
         }
      }

      private void ExportScreenshotClick(object sender, EventArgs e) {
         // A screenshot needs no selected item, so the dialog is built without one. An unmatched
         // tag leaves the type as None.
         var type = ExportDialog.ExportTypes.None;
         switch (((ButtonItem)sender).Tag.ToString().ToLower()) {
             case "app":
               type = ExportDialog.ExportTypes.ScreenApplication;
               break;
             case "screen":
               type = ExportDialog.ExportTypes.ScreenAll;
               break;
         }
         var frm = new ExportDialog(type, proj.ConnectionString);
         frm.Show();
      }

      private void buttonItem27_Click(object sender, EventArgs e) {
         // Opens the application's data folder under the user's local application data in the
         // shell; mono on Unix opens no folder itself, there xdg-open starts the file manager.
         var dataFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + System.IO.Path.DirectorySeparatorChar + "LogView Studio";
         if (Environment.OSVersion.Platform == PlatformID.Unix)
            System.Diagnostics.Process.Start("xdg-open", "\"" + dataFolder + "\"");
         else
            System.Diagnostics.Process.Start(dataFolder);
      }

      private void LogBox_DrawItem(object sender, DrawItemEventArgs e) {
         // The white fill drawn over DrawBackground hides the selection color. Only the focus
         // rectangle marks the current item.
         e.DrawBackground();
         Graphics g = e.Graphics;
         g.FillRectangle(new SolidBrush(Color.White), e.Bounds);
         // The text comes from the logger's LastLogs at the item index, not from the list box
         // items. The list therefore needs as many items as LastLogs has entries.
         g.DrawString(LvLogger.Logger.LastLogs[e.Index], e.Font, new SolidBrush(e.ForeColor), new PointF(e.Bounds.X, e.Bounds.Y));
         e.DrawFocusRectangle();
      }

      private void HelpChmClick(object sender, EventArgs e) {
         string docPath = null;
         // The help file is searched next to the application first, then three folders above it.
         // The first path that exists wins.
         if(File.Exists(AppPath + @"\Documentation\LogView Studio.chm")) {
            docPath = AppPath + @"\Documentation\LogView Studio.chm";
         } else if(File.Exists(AppPath + @"\..\..\..\Documentation\LogView Studio.chm")) {
            docPath = AppPath + @"\..\..\..\Documentation\LogView Studio.chm";
         }
         
         if(docPath != null) {
            // A temporary form serves as the help window's parent and is disposed right after
            // ShowHelp returns.
            using(Form frm = new Form()) {
               Help.ShowHelp(frm, docPath);
            }
         } else {
            MessageBox.Show("Can´t find CHM File !");
         }
      }

      private void MenuUpDownClick(object sender, EventArgs e) {
         // Toggles the ribbon and swaps the button image, so the arrow shows the action the next
         // click will take.
         if(Ribbon.Expanded) {
            Ribbon.Expanded = false;
            MenuUpDown.Image = global::BranoNex.Properties.Resources.MenuDown;
         } else {
            Ribbon.Expanded = true;
            MenuUpDown.Image = global::BranoNex.Properties.Resources.MenuUp;
         }
      }

      private void HelpChmTopicClick(object sender, EventArgs e) {
         string docPath = null;
         if(File.Exists(AppPath + @"\Documentation\LogView Studio.chm")) {
            docPath = AppPath + @"\Documentation\LogView Studio.chm";
         } else if(File.Exists(AppPath + @"\..\..\..\Documentation\LogView Studio.chm")) {
            docPath = AppPath + @"\..\..\..\Documentation\LogView Studio.chm";
         }

         if(docPath == null) 
            MessageBox.Show("Help not found !");
         else { 
            // Tags "1" to "6" each open one page inside the same CHM file. Any other tag opens
            // nothing.
            switch (((ButtonItem)sender).Tag.ToString()) {
               case "1": using (Form frm = new Form()) { Help.ShowHelp(frm, docPath, @"E_Quickstart.htm"); } break;
               case "2": using (Form frm = new Form()) { Help.ShowHelp(frm, docPath, @"D_Quickstart.htm"); } break;
               case "3": using (Form frm = new Form()) { Help.ShowHelp(frm, docPath, @"E_Sample.htm"); } break;
               case "4": using (Form frm = new Form()) { Help.ShowHelp(frm, docPath, @"D_Sample.htm"); } break;
               case "5": using(Form frm = new Form()) { Help.ShowHelp(frm, docPath, @"OpenFormat_Zero.htm"); } break;
               case "6": using(Form frm = new Form()) { Help.ShowHelp(frm, docPath, @"OpenFormat_INI.htm"); } break;
            }
         }
      }

      private void HelpForum_Click(object sender, EventArgs e) {
         // Opens the product web site through the shell, which hands the address to the default
         // browser.
         System.Diagnostics.Process.Start("http://www.product-site.example");
      }

      private void HelpContact_Click(object sender, EventArgs e) {
         System.Diagnostics.Process p = new System.Diagnostics.Process();
         // The mailto address is started through the shell, so the default mail client opens with
         // the recipients, subject and body already filled in.
         p.StartInfo.FileName = @"mailto:author1@product-site.example;author2@product-site.example?subject=LogView Studio Question&body=Your Text";
         p.Start();
      }

      private void HelpAbout_Click(object sender, EventArgs e) {
         // The text uses DotNetBar markup (font, br, b), which MessageBoxEx renders. The
         // monospaced font keeps the padded labels in line with one another.
         String info = string.Format("<font size=\"10\" face=\"Courier New\">Version      : {0}"+
                                     "<br/>Path         : {1}"+
                                     "<br/>Name         : {2}"+
                                     "<br/>Windows      : {3}"+
                                     "<br/>Is 64Bit OS  : {4}" +
                                     "<br/>Is 64Bit App : {5}"+
                                     "<br/><br/><b>Copyright by Jane Doe / John Roe"+
                                     "<br/>Commercial usage is not allowed !"+
                                     "<br/>You use LogView Studio at your own risk !</b></font>", Application.ProductVersion, Application.ExecutablePath, Application.ProductName, Environment.OSVersion, Environment.Is64BitOperatingSystem, Environment.Is64BitProcess);

         MessageBoxEx.Show(info, "LogView Studio Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);

      }
   }

}
