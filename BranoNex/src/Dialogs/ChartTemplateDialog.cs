/*
 * Lists saved chart template files from the ChartTemplate folder under SettingsGlobal.Basefolder,
 * then either copies chosen groups of settings from one template into an existing TeeChart or
 * deletes the chosen template file. The checkboxes hold the user's choice of groups, the three
 * preset buttons rewrite them, and DeleteOnly disables them to switch modes. BtnOkClick reads
 * SeriesActive.Enabled to choose the mode. In apply mode it loads the template into a temporary
 * chart, compares it with RepaintChart, and on OK copies only the checked groups. The caller
 * constructs the dialog, optionally calls DeleteOnly(true), sets RepaintChart for apply mode, and
 * then shows it.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Devart.Data;
using DevComponents.DotNetBar;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using MessageBoxDefaultButton = System.Windows.Forms.MessageBoxDefaultButton;
using Button = System.Windows.Forms.Button;
using DialogResult = System.Windows.Forms.DialogResult;
using System.IO;
using Steema.TeeChart;
using SolsaFen;

namespace BranoNex.Dialogs
{
    /// <summary>
    /// Dialog that applies a saved chart template to RepaintChart or, after DeleteOnly(true),
    /// deletes a template file. RepaintChart must be set before OK is pressed in apply mode.
    /// </summary>
    public class ChartTemplateDialog : Form
    {
        /// <summary>
        /// DropDownList style means Text is either one of the listed template names or empty when
        /// nothing is selected, which is what the empty-text checks in BtnOkClick test for.
        /// </summary>
        private ComboBox TemplateSelect;
        private CheckBox General3D;
        private Button BtnOk;
        private Button BtnCancel;
        private Label label1;
        private Label label2;
        private CheckBox AxesLabelFont;
        private CheckBox AxesGrid;
        private CheckBox AxesPen;
        private CheckBox AxesTicks;
        private CheckBox AxesMinorGrid;
        private CheckBox AxesSide;
        private CheckBox GeneralWall;
        private CheckBox GeneralTitle;
        private CheckBox GeneralBorder;
        private CheckBox GeneralLegend;
        private Label label3;
        private Label label4;
        private CheckBox AxesEndvalues;
        private CheckBox SeriesLinePen;
        private CheckBox SeriesColor;
        private CheckBox SeriesActive;
        private Button BtnAll;
        private Button BtnNone;
        private Button BtnDefault;
        private CheckBox SeriesName;
        /// <summary>
        /// Target chart for apply mode, supplied by the caller; Dispose here releases only
        /// components, so this chart stays owned by the caller.
        /// </summary>
        private TChart repaintChart;
        public TChart RepaintChart { get => repaintChart; set => repaintChart = value; }

        /// <summary>
        /// Fills the list from *.lvs_ct files in the ChartTemplate folder, showing names without
        /// the extension. If the folder is missing or empty, the list stays empty and OK does
        /// nothing.
        /// </summary>
        public ChartTemplateDialog()
        {
            // Must run first, because it creates TemplateSelect and the checkboxes that the lookup
            // below and every handler use.
            this.InitializeComponent();

            // Lookup templates
            string folder = SolsaFen.SettingsGlobal.Basefolder + "\\ChartTemplate\\";
            if (Directory.Exists(folder)) {
                // Entries are added in the order GetFiles returns them, with no sorting, so the
                // preselected first entry depends on that order.
                string[] files = Directory.GetFiles(folder, "*.lvs_ct");
                // Only reached when the folder exists; otherwise the list keeps the empty item set
                // from InitializeComponent.
                TemplateSelect.Items.Clear();
                foreach (string file in files) {
                    string tplname = System.IO.Path.GetFileNameWithoutExtension(file);
                    // A file named only ".lvs_ct" yields an empty name and is skipped, so every
                    // list entry can be turned back into a non-empty file name.
                    if (!string.IsNullOrEmpty(tplname)) {
                        TemplateSelect.Items.Add(tplname);
                    }
                }
            }
            // Preselects the first template so OK works without a manual pick.
            if (TemplateSelect.Items.Count > 0) TemplateSelect.SelectedIndex = 0;
        }

        /// <summary>
        /// InitializeComponent never assigns this container, so the null check in Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Checks all sixteen import options. BtnNoneClick and BtnDefaultClick set the same list of
        /// controls.
        /// </summary>
        private void BtnAllClick(object sender, EventArgs e)
        {
            GeneralTitle.CheckState = CheckState.Checked;
            GeneralLegend.CheckState = CheckState.Checked;
            GeneralBorder.CheckState = CheckState.Checked;
            GeneralWall.CheckState = CheckState.Checked;
            General3D.CheckState = CheckState.Checked;
            AxesEndvalues.CheckState = CheckState.Checked;
            AxesPen.CheckState = CheckState.Checked;
            AxesGrid.CheckState = CheckState.Checked;
            AxesMinorGrid.CheckState = CheckState.Checked;
            AxesTicks.CheckState = CheckState.Checked;
            AxesSide.CheckState = CheckState.Checked;
            AxesLabelFont.CheckState = CheckState.Checked;
            SeriesActive.CheckState = CheckState.Checked;
            SeriesColor.CheckState = CheckState.Checked;
            SeriesLinePen.CheckState = CheckState.Checked;
            SeriesName.CheckState = CheckState.Checked;
        }
        /// <summary>
        /// Clears the same sixteen options that BtnAllClick checks. With every option cleared, OK
        /// in apply mode still loads the template and shows any mismatch warning, and the series
        /// loop still brackets each series in BeginUpdate and EndUpdate, but no property is copied.
        /// </summary>
        private void BtnNoneClick(object sender, EventArgs e)
        {
            GeneralTitle.CheckState = CheckState.Unchecked;
            GeneralLegend.CheckState = CheckState.Unchecked;
            GeneralBorder.CheckState = CheckState.Unchecked;
            GeneralWall.CheckState = CheckState.Unchecked;
            General3D.CheckState = CheckState.Unchecked;
            AxesEndvalues.CheckState = CheckState.Unchecked;
            AxesPen.CheckState = CheckState.Unchecked;
            AxesGrid.CheckState = CheckState.Unchecked;
            AxesMinorGrid.CheckState = CheckState.Unchecked;
            AxesTicks.CheckState = CheckState.Unchecked;
            AxesSide.CheckState = CheckState.Unchecked;
            AxesLabelFont.CheckState = CheckState.Unchecked;
            SeriesActive.CheckState = CheckState.Unchecked;
            SeriesColor.CheckState = CheckState.Unchecked;
            SeriesLinePen.CheckState = CheckState.Unchecked;
            SeriesName.CheckState = CheckState.Unchecked;
        }
        /// <summary>
        /// Preset selection: border, wall, axis end values, axis pen and all series options are
        /// checked; title, legend, 3D and the remaining axis options are cleared.
        /// </summary>
        private void BtnDefaultClick(object sender, EventArgs e)
        {
            // These states are the same as the Checked values set in InitializeComponent, so this
            // button brings back the selection the dialog opens with.
            GeneralTitle.CheckState = CheckState.Unchecked;
            GeneralLegend.CheckState = CheckState.Unchecked;
            GeneralBorder.CheckState = CheckState.Checked;
            GeneralWall.CheckState = CheckState.Checked;
            General3D.CheckState = CheckState.Unchecked;
            AxesEndvalues.CheckState = CheckState.Checked;
            AxesPen.CheckState = CheckState.Checked;
            AxesGrid.CheckState = CheckState.Unchecked;
            AxesMinorGrid.CheckState = CheckState.Unchecked;
            AxesTicks.CheckState = CheckState.Unchecked;
            AxesSide.CheckState = CheckState.Unchecked;
            AxesLabelFont.CheckState = CheckState.Unchecked;
            SeriesActive.CheckState = CheckState.Checked;
            SeriesColor.CheckState = CheckState.Checked;
            SeriesLinePen.CheckState = CheckState.Checked;
            SeriesName.CheckState = CheckState.Checked;
        }

        /// <summary>
        /// Switches between apply and delete mode by disabling every import option, the preset
        /// buttons and their labels. Call it before showing the dialog. The apply/delete choice in
        /// BtnOkClick reads the resulting enabled state.
        /// </summary>
        public void DeleteOnly(bool del) {
            GeneralTitle.Enabled = !del;
            GeneralLegend.Enabled = !del;
            GeneralBorder.Enabled = !del;
            GeneralWall.Enabled = !del;
            General3D.Enabled = !del;
            AxesEndvalues.Enabled = !del;
            AxesPen.Enabled = !del;
            AxesGrid.Enabled = !del;
            AxesMinorGrid.Enabled = !del;
            AxesTicks.Enabled = !del;
            AxesSide.Enabled = !del;
            AxesLabelFont.Enabled = !del;
            SeriesActive.Enabled = !del;
            SeriesColor.Enabled = !del;
            SeriesLinePen.Enabled = !del;
            SeriesName.Enabled = !del;
            label2.Enabled = !del;
            label3.Enabled = !del;
            label4.Enabled = !del;
            BtnAll.Enabled = !del;
            BtnNone.Enabled = !del;
            BtnDefault.Enabled = !del;

            // The label text is the only visible sign of the mode. TemplateSelect and both OK and
            // Cancel stay enabled either way, and DeleteOnly(false) re-enables everything to
            // return to apply mode.
            label1.Text = del ? "Select a Chart Template for deleting" : "Select a Chart Template";
        }

        /// <summary>
        /// Both modes key off TemplateSelect.Text and rebuild the file path from it. Apply mode
        /// needs RepaintChart to be set, because its series and axes are read before anything is
        /// copied.
        /// </summary>
        private void BtnOkClick(object sender, EventArgs e)
        {
            // BtnOk has DialogResult.OK, so the form closes with OK on every exit from this
            // handler, including this return and the Cancel returns below.
            if (TemplateSelect.Text == string.Empty) return;

            // SeriesActive.Enabled doubles as the mode flag: DeleteOnly(true) disables it, so this
            // branch is apply mode and the else branch is delete mode. Changing which controls
            // DeleteOnly disables changes which branch runs.
            if (SeriesActive.Enabled)
            {
                // The template is loaded into a throwaway chart and disposed after its values are
                // copied into RepaintChart.
                using (TChart tplChart = new TChart()) {
                // The path uses the same folder and extension as the constructor's lookup, so the
                // selected name maps back to the listed file.
                tplChart.Import.Template.Load(SettingsGlobal.Basefolder + "\\ChartTemplate\\" + TemplateSelect.Text + ".lvs_ct");

                // Stays null until a mismatch is found, so the null test below means chart and
                // template agree on count, axes and first series title.
                string problems = null;
                int rcSeriesCnt = RepaintChart.Series.Count;
                int tpSeriesCnt = tplChart.Series.Count;
                // Series are paired by index up to the smaller count. For example, a chart with 3
                // series and a template with 5 gives seriesCnt 3, so indexes 0 to 2 are copied,
                // template series 3 and 4 are ignored, and the warning reports 3 and 5.
                int seriesCnt = Math.Min(rcSeriesCnt, tpSeriesCnt);
                if (rcSeriesCnt != tpSeriesCnt) {
                    // MessageBoxEx renders this text as markup, so reasons are separated by <br/>
                    // rather than newlines.
                    problems += $"Series count is different (Chart : {rcSeriesCnt}, Template : {tpSeriesCnt})<br/>";
                }

                int rcAxesCnt = RepaintChart.Axes.Count;
                int tpAxesCnt = tplChart.Axes.Count;
                // Axes are also paired by position i, so each template axis applies to the chart
                // axis with the same index, whatever that axis is on either chart.
                int axesCnt = Math.Min(rcAxesCnt, tpAxesCnt);
                if (rcAxesCnt != tpAxesCnt) {
                    problems += $"Axes count is different  (Chart : {rcAxesCnt}, Template : {tpAxesCnt})<br/>";
                }

                // Only the first series title is compared, as a hint that the template was saved
                // from the same kind of chart.
                string rcTitle = rcSeriesCnt > 0 ? RepaintChart[0].Title : null;
                // A chart without series yields null here. When both charts have no series, both
                // titles are null and no title difference is reported.
                string tpTitle = tpSeriesCnt > 0 ? tplChart[0].Title : null;
                if (rcTitle != tpTitle) {
                    problems += $"First series name is different  (Chart : {rcTitle}, Template : {tpTitle})<br/>";
                }

                // On Cancel nothing has been copied yet, because all assignments come after this
                // prompt.
                if (problems != null) {
                    if (MessageBoxEx.Show("<b>Chart and Template have differences</b><br/><br/>The template you selected did not match some of the chart properties.<br/>" +
                            "Maybe this template was saved for another chart. You can use this template anyway<br/>" +
                            "but the results could be differ from what you expect.<br/><br/>" +
                            "Reason(s):<br/>" + problems,
                        "Chart Template Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1) == DialogResult.Cancel) return;
                }

                // General Section
                if (GeneralTitle.Checked) {
                    // Title settings copy the header visibility, font and brush together as one
                    // group.
                    RepaintChart.Header.Visible = tplChart.Header.Visible;
                    RepaintChart.Header.Font = tplChart.Header.Font;
                    RepaintChart.Header.Brush = tplChart.Header.Brush;
                }
                if (GeneralLegend.Checked) {
                    // Legend settings copy only visibility and font.
                    RepaintChart.Legend.Visible = tplChart.Legend.Visible;
                    RepaintChart.Legend.Font = tplChart.Legend.Font;
                }
                if (GeneralBorder.Checked) {
                    // Copies the whole Panel object from the template, not single fields.
                    RepaintChart.Panel = tplChart.Panel;
                }
                if (GeneralWall.Checked) {
                    // Wall settings cover only the back wall's color and pen.
                    RepaintChart.Walls.Back.Color = tplChart.Walls.Back.Color;
                    RepaintChart.Walls.Back.Pen = tplChart.Walls.Back.Pen;
                }
                if (General3D.Checked) {
                    // The four Aspect values travel together, so 3D on or off, depth percent and
                    // the orthogonal angle stay consistent with the template.
                    RepaintChart.Aspect.View3D = tplChart.Aspect.View3D;
                    RepaintChart.Aspect.Chart3DPercent = tplChart.Aspect.Chart3DPercent;
                    RepaintChart.Aspect.Orthogonal = tplChart.Aspect.Orthogonal;
                    RepaintChart.Aspect.OrthoAngle = tplChart.Aspect.OrthoAngle;
                }

                // Axes Section
                for (int i = 0; i < axesCnt; i++) {
                    // Only custom axes and the left axis take template settings. The other
                    // built-in axes keep their own.
                    if (RepaintChart.Axes[i].IsCustom() || RepaintChart.Axes[i] == RepaintChart.Axes.Left) {   // Custom axis or Left Axis
                        if (AxesEndvalues.Checked) {
                            // The range is opened to the full double span before the template
                            // bounds are written, so the template values are applied from an open
                            // range rather than against the chart's current bounds.
                            RepaintChart.Axes[i].Minimum = double.MinValue;
                            RepaintChart.Axes[i].Maximum = double.MaxValue;

                            // When the template maximum is automatic, no explicit Maximum is
                            // written, and the value assigned just above is what remains in the
                            // chart's Maximum property.
                            RepaintChart.Axes[i].AutomaticMaximum = tplChart.Axes[i].AutomaticMaximum;
                            if(!tplChart.Axes[i].AutomaticMaximum)RepaintChart.Axes[i].Maximum = tplChart.Axes[i].Maximum;

                            // The minimum is handled after the maximum so that the comparison
                            // below reads the maximum already applied to the chart axis. When the
                            // template minimum is automatic, no explicit Minimum is written.
                            if(tplChart.Axes[i].AutomaticMinimum) {
                                RepaintChart.Axes[i].AutomaticMinimum = tplChart.Axes[i].AutomaticMinimum;
                            }
                            else {
                                RepaintChart.Axes[i].AutomaticMinimum = false;
                                // The template minimum is kept only if it does not exceed the
                                // maximum now on the axis. Otherwise it is pinned to the template
                                // maximum. For example, template Min 120 with Max 100 gives Min
                                // 100.
                                if (tplChart.Axes[i].Minimum <= RepaintChart.Axes[i].Maximum) {
                                    RepaintChart.Axes[i].Minimum = tplChart.Axes[i].Minimum;
                                }
                                else {
                                    RepaintChart.Axes[i].Minimum = tplChart.Axes[i].Maximum;
                                }
                            }

                            // Rounding, offsets, direction and log scale are copied whether or not
                            // the bounds above are automatic.
                            RepaintChart.Axes[i].MaximumRound = tplChart.Axes[i].MaximumRound;
                            RepaintChart.Axes[i].MinimumRound = tplChart.Axes[i].MinimumRound;
                            RepaintChart.Axes[i].MaximumOffset = tplChart.Axes[i].MaximumOffset;
                            RepaintChart.Axes[i].MinimumOffset = tplChart.Axes[i].MinimumOffset;
                            RepaintChart.Axes[i].Inverted = tplChart.Axes[i].Inverted;
                            RepaintChart.Axes[i].Logarithmic = tplChart.Axes[i].Logarithmic;
                            // Runs after all bound, rounding, offset, inverted and logarithmic
                            // settings are copied, so the adjustment sees the final combination.
                            RepaintChart.Axes[i].AdjustMaxMin();

                        }
                        if (AxesPen.Checked) {
                            // Copied only for the axes the filter above admits, and independently
                            // of the end-value group, so the pen can be applied without touching
                            // the bounds.
                            RepaintChart.Axes[i].AxisPen = tplChart.Axes[i].AxisPen;
                        }
                        if (AxesGrid.Checked) {
                            // The Grid object is assigned first and its fields are then set one by
                            // one.
                            RepaintChart.Axes[i].Grid = tplChart.Axes[i].Grid;
                            RepaintChart.Axes[i].Grid.Visible = tplChart.Axes[i].Grid.Visible;
                            RepaintChart.Axes[i].Grid.DrawEvery = tplChart.Axes[i].Grid.DrawEvery;
                            RepaintChart.Axes[i].Grid.Color = tplChart.Axes[i].Grid.Color;
                            RepaintChart.Axes[i].Grid.Style = tplChart.Axes[i].Grid.Style;
                            RepaintChart.Axes[i].Grid.DashCap = tplChart.Axes[i].Grid.DashCap;
                            RepaintChart.Axes[i].Grid.EndCap = tplChart.Axes[i].Grid.EndCap;
                        }
                        if (AxesMinorGrid.Checked) {
                            RepaintChart.Axes[i].MinorGrid = tplChart.Axes[i].MinorGrid;
                            // Same pattern as the major grid except that DrawEvery is not copied
                            // for the minor grid.
                            RepaintChart.Axes[i].MinorGrid.Visible = tplChart.Axes[i].MinorGrid.Visible;
                            RepaintChart.Axes[i].MinorGrid.Color = tplChart.Axes[i].MinorGrid.Color;
                            RepaintChart.Axes[i].MinorGrid.Style = tplChart.Axes[i].MinorGrid.Style;
                            RepaintChart.Axes[i].MinorGrid.DashCap = tplChart.Axes[i].MinorGrid.DashCap;
                            RepaintChart.Axes[i].MinorGrid.EndCap = tplChart.Axes[i].MinorGrid.EndCap;
                        }
                        if (AxesTicks.Checked) {
                            // Tick group copies major tick, inner tick and minor tick count
                            // settings together.
                            RepaintChart.Axes[i].Ticks = tplChart.Axes[i].Ticks;
                            RepaintChart.Axes[i].TicksInner = tplChart.Axes[i].TicksInner;
                            RepaintChart.Axes[i].MinorTickCount = tplChart.Axes[i].MinorTickCount;
                        }
                        if (AxesSide.Checked) {
                            // Moves the axis to the other side only if the template axis at the
                            // same index is set that way.
                            RepaintChart.Axes[i].OtherSide = tplChart.Axes[i].OtherSide;
                        }
                        if (AxesLabelFont.Checked) {
                            // The label font group also carries the axis title's pen and color, so
                            // unchecking it leaves both the label font and the title styling
                            // unchanged.
                            RepaintChart.Axes[i].Labels.Font = tplChart.Axes[i].Labels.Font;
                            RepaintChart.Axes[i].Title.Pen = tplChart.Axes[i].Title.Pen;
                            RepaintChart.Axes[i].Title.Color = tplChart.Axes[i].Title.Color;
                        }
                    }
                }

                // Series Section
                for (int i = 0; i < seriesCnt; i++) {
                    // BeginUpdate and EndUpdate bracket the per-series changes so they are applied
                    // as one update.
                    RepaintChart[i].BeginUpdate();
                    if (SeriesActive.Checked) {
                        // Copying Active can hide or show a chart series, depending on the
                        // template series at the same index.
                        RepaintChart[i].Active = tplChart[i].Active;
                    }
                    if (SeriesColor.Checked) {
                        RepaintChart[i].Color = tplChart[i].Color;
                    }
                    // The casts require both series at this index to be FastLine when Line Pen is
                    // checked.
                    if (SeriesLinePen.Checked) {
                        ((Steema.TeeChart.Styles.FastLine)RepaintChart[i]).LinePen = ((Steema.TeeChart.Styles.FastLine)tplChart[i]).LinePen;
                    }
                    if (SeriesName.Checked) {
                        // Once the titles are copied, the first-series title check no longer
                        // reports a difference when the same template is applied again.
                        RepaintChart[i].Title = tplChart[i].Title;
                    }
                    RepaintChart[i].EndUpdate();
                }
                }
                // Ends apply mode after the temporary chart is disposed by the using block.
                return;
            }
            else {
                // Delete mode asks for confirmation and removes the file only if it still exists.
                // The list is not refreshed here.
                if (TemplateSelect.Text != string.Empty) {
                    // Cancel returns without deleting, and the dialog still closes with OK through
                    // BtnOk's DialogResult.
                    if (MessageBoxEx.Show("<b>Are you sure to delete the Template?</b><br/><br/>File : " + TemplateSelect.Text + ".lvs_ct<br/>",
                            "Delet Chart Template", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation,
                            MessageBoxDefaultButton.Button1) == DialogResult.Cancel) return;
                    // Built the same way as the load path, so it names the file that the list
                    // entry came from.
                    string file = SettingsGlobal.Basefolder + "\\ChartTemplate\\" + TemplateSelect.Text + ".lvs_ct";
                    // The file is deleted without a further prompt after the confirmation, and the
                    // caller has to rebuild any list that still shows this name.
                    if (File.Exists(file)) File.Delete(file);
                }
            }
        }

        /// <summary>
        /// Clean up any resources being user.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise false</param>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here; the checkboxes and buttons are
            // released by base.Dispose through the form's Controls collection.
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout in three columns (general, axes, series) with the preset buttons
        /// bottom left and OK and Cancel bottom right. It sets the initial checked states that
        /// BtnDefaultClick mirrors, gives BtnOk and BtnCancel their DialogResult values, and wires
        /// Click handlers only for OK and the three preset buttons.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartTemplateDialog));
            this.TemplateSelect = new System.Windows.Forms.ComboBox();
            this.General3D = new System.Windows.Forms.CheckBox();
            this.BtnOk = new System.Windows.Forms.Button();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.AxesLabelFont = new System.Windows.Forms.CheckBox();
            this.AxesGrid = new System.Windows.Forms.CheckBox();
            this.AxesPen = new System.Windows.Forms.CheckBox();
            this.AxesTicks = new System.Windows.Forms.CheckBox();
            this.AxesMinorGrid = new System.Windows.Forms.CheckBox();
            this.AxesSide = new System.Windows.Forms.CheckBox();
            this.GeneralWall = new System.Windows.Forms.CheckBox();
            this.GeneralTitle = new System.Windows.Forms.CheckBox();
            this.GeneralBorder = new System.Windows.Forms.CheckBox();
            this.GeneralLegend = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.AxesEndvalues = new System.Windows.Forms.CheckBox();
            this.SeriesLinePen = new System.Windows.Forms.CheckBox();
            this.SeriesColor = new System.Windows.Forms.CheckBox();
            this.SeriesActive = new System.Windows.Forms.CheckBox();
            this.BtnNone = new System.Windows.Forms.Button();
            this.BtnAll = new System.Windows.Forms.Button();
            this.BtnDefault = new System.Windows.Forms.Button();
            this.SeriesName = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // TemplateSelect
            // 
            this.TemplateSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TemplateSelect.FormattingEnabled = true;
            this.TemplateSelect.Location = new System.Drawing.Point(12, 25);
            this.TemplateSelect.Name = "TemplateSelect";
            this.TemplateSelect.Size = new System.Drawing.Size(441, 21);
            this.TemplateSelect.TabIndex = 0;
            // 
            // General3D
            // 
            this.General3D.AutoSize = true;
            this.General3D.Location = new System.Drawing.Point(15, 169);
            this.General3D.Name = "General3D";
            this.General3D.Size = new System.Drawing.Size(81, 17);
            this.General3D.TabIndex = 1;
            this.General3D.Text = "3D Settings";
            this.General3D.UseVisualStyleBackColor = true;
            // 
            // BtnOk
            // 
            this.BtnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BtnOk.Location = new System.Drawing.Point(297, 244);
            this.BtnOk.Name = "BtnOk";
            this.BtnOk.Size = new System.Drawing.Size(75, 23);
            this.BtnOk.TabIndex = 2;
            this.BtnOk.Text = "Ok";
            this.BtnOk.UseVisualStyleBackColor = true;
            this.BtnOk.Click += new System.EventHandler(this.BtnOkClick);
            // 
            // BtnCancel
            // 
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnCancel.Location = new System.Drawing.Point(378, 244);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(75, 23);
            this.BtnCancel.TabIndex = 3;
            this.BtnCancel.Text = "Cancel";
            this.BtnCancel.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(144, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Select a Chart Template";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(12, 61);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(135, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "General Import options";
            // 
            // AxesLabelFont
            // 
            this.AxesLabelFont.AutoSize = true;
            this.AxesLabelFont.Location = new System.Drawing.Point(180, 215);
            this.AxesLabelFont.Name = "AxesLabelFont";
            this.AxesLabelFont.Size = new System.Drawing.Size(76, 17);
            this.AxesLabelFont.TabIndex = 6;
            this.AxesLabelFont.Text = "Label Font";
            this.AxesLabelFont.UseVisualStyleBackColor = true;
            // 
            // AxesGrid
            // 
            this.AxesGrid.AutoSize = true;
            this.AxesGrid.Location = new System.Drawing.Point(180, 123);
            this.AxesGrid.Name = "AxesGrid";
            this.AxesGrid.Size = new System.Drawing.Size(45, 17);
            this.AxesGrid.TabIndex = 7;
            this.AxesGrid.Text = "Grid";
            this.AxesGrid.UseVisualStyleBackColor = true;
            // 
            // AxesPen
            // 
            this.AxesPen.AutoSize = true;
            this.AxesPen.Checked = true;
            this.AxesPen.CheckState = System.Windows.Forms.CheckState.Checked;
            this.AxesPen.Location = new System.Drawing.Point(180, 100);
            this.AxesPen.Name = "AxesPen";
            this.AxesPen.Size = new System.Drawing.Size(67, 17);
            this.AxesPen.TabIndex = 8;
            this.AxesPen.Text = "Axis Pen";
            this.AxesPen.UseVisualStyleBackColor = true;
            // 
            // AxesTicks
            // 
            this.AxesTicks.AutoSize = true;
            this.AxesTicks.Location = new System.Drawing.Point(180, 169);
            this.AxesTicks.Name = "AxesTicks";
            this.AxesTicks.Size = new System.Drawing.Size(52, 17);
            this.AxesTicks.TabIndex = 9;
            this.AxesTicks.Text = "Ticks";
            this.AxesTicks.UseVisualStyleBackColor = true;
            // 
            // AxesMinorGrid
            // 
            this.AxesMinorGrid.AutoSize = true;
            this.AxesMinorGrid.Location = new System.Drawing.Point(180, 146);
            this.AxesMinorGrid.Name = "AxesMinorGrid";
            this.AxesMinorGrid.Size = new System.Drawing.Size(74, 17);
            this.AxesMinorGrid.TabIndex = 10;
            this.AxesMinorGrid.Text = "Minor Grid";
            this.AxesMinorGrid.UseVisualStyleBackColor = true;
            // 
            // AxesSide
            // 
            this.AxesSide.AutoSize = true;
            this.AxesSide.Location = new System.Drawing.Point(180, 192);
            this.AxesSide.Name = "AxesSide";
            this.AxesSide.Size = new System.Drawing.Size(47, 17);
            this.AxesSide.TabIndex = 11;
            this.AxesSide.Text = "Side";
            this.AxesSide.UseVisualStyleBackColor = true;
            // 
            // GeneralWall
            // 
            this.GeneralWall.AutoSize = true;
            this.GeneralWall.Checked = true;
            this.GeneralWall.CheckState = System.Windows.Forms.CheckState.Checked;
            this.GeneralWall.Location = new System.Drawing.Point(15, 146);
            this.GeneralWall.Name = "GeneralWall";
            this.GeneralWall.Size = new System.Drawing.Size(88, 17);
            this.GeneralWall.TabIndex = 12;
            this.GeneralWall.Text = "Wall Settings";
            this.GeneralWall.UseVisualStyleBackColor = true;
            // 
            // GeneralTitle
            // 
            this.GeneralTitle.AutoSize = true;
            this.GeneralTitle.Location = new System.Drawing.Point(15, 77);
            this.GeneralTitle.Name = "GeneralTitle";
            this.GeneralTitle.Size = new System.Drawing.Size(87, 17);
            this.GeneralTitle.TabIndex = 13;
            this.GeneralTitle.Text = "Title Settings";
            this.GeneralTitle.UseVisualStyleBackColor = true;
            // 
            // GeneralBorder
            // 
            this.GeneralBorder.AutoSize = true;
            this.GeneralBorder.Checked = true;
            this.GeneralBorder.CheckState = System.Windows.Forms.CheckState.Checked;
            this.GeneralBorder.Location = new System.Drawing.Point(15, 123);
            this.GeneralBorder.Name = "GeneralBorder";
            this.GeneralBorder.Size = new System.Drawing.Size(85, 17);
            this.GeneralBorder.TabIndex = 14;
            this.GeneralBorder.Text = "Chart Border";
            this.GeneralBorder.UseVisualStyleBackColor = true;
            // 
            // GeneralLegend
            // 
            this.GeneralLegend.AutoSize = true;
            this.GeneralLegend.Location = new System.Drawing.Point(15, 100);
            this.GeneralLegend.Name = "GeneralLegend";
            this.GeneralLegend.Size = new System.Drawing.Size(103, 17);
            this.GeneralLegend.TabIndex = 15;
            this.GeneralLegend.Text = "Legend Settings";
            this.GeneralLegend.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(177, 61);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(118, 13);
            this.label3.TabIndex = 16;
            this.label3.Text = "Axes Import options";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(327, 61);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(126, 13);
            this.label4.TabIndex = 17;
            this.label4.Text = "Series Import options";
            // 
            // AxesEndvalues
            // 
            this.AxesEndvalues.AutoSize = true;
            this.AxesEndvalues.Checked = true;
            this.AxesEndvalues.CheckState = System.Windows.Forms.CheckState.Checked;
            this.AxesEndvalues.Location = new System.Drawing.Point(180, 77);
            this.AxesEndvalues.Name = "AxesEndvalues";
            this.AxesEndvalues.Size = new System.Drawing.Size(76, 17);
            this.AxesEndvalues.TabIndex = 18;
            this.AxesEndvalues.Text = "Endvalues";
            this.AxesEndvalues.UseVisualStyleBackColor = true;
            // 
            // SeriesLinePen
            // 
            this.SeriesLinePen.AutoSize = true;
            this.SeriesLinePen.Checked = true;
            this.SeriesLinePen.CheckState = System.Windows.Forms.CheckState.Checked;
            this.SeriesLinePen.Location = new System.Drawing.Point(330, 123);
            this.SeriesLinePen.Name = "SeriesLinePen";
            this.SeriesLinePen.Size = new System.Drawing.Size(68, 17);
            this.SeriesLinePen.TabIndex = 22;
            this.SeriesLinePen.Text = "Line Pen";
            this.SeriesLinePen.UseVisualStyleBackColor = true;
            // 
            // SeriesColor
            // 
            this.SeriesColor.AutoSize = true;
            this.SeriesColor.Checked = true;
            this.SeriesColor.CheckState = System.Windows.Forms.CheckState.Checked;
            this.SeriesColor.Location = new System.Drawing.Point(330, 100);
            this.SeriesColor.Name = "SeriesColor";
            this.SeriesColor.Size = new System.Drawing.Size(50, 17);
            this.SeriesColor.TabIndex = 23;
            this.SeriesColor.Text = "Color";
            this.SeriesColor.UseVisualStyleBackColor = true;
            // 
            // SeriesActive
            // 
            this.SeriesActive.AutoSize = true;
            this.SeriesActive.Checked = true;
            this.SeriesActive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.SeriesActive.Location = new System.Drawing.Point(330, 77);
            this.SeriesActive.Name = "SeriesActive";
            this.SeriesActive.Size = new System.Drawing.Size(56, 17);
            this.SeriesActive.TabIndex = 24;
            this.SeriesActive.Text = "Active";
            this.SeriesActive.UseVisualStyleBackColor = true;
            // 
            // BtnNone
            // 
            this.BtnNone.Image = global::BranoNex.Properties.Resources.SeriesSelectNone;
            this.BtnNone.Location = new System.Drawing.Point(43, 244);
            this.BtnNone.Name = "BtnNone";
            this.BtnNone.Size = new System.Drawing.Size(25, 23);
            this.BtnNone.TabIndex = 26;
            this.BtnNone.UseVisualStyleBackColor = true;
            this.BtnNone.Click += new System.EventHandler(this.BtnNoneClick);
            // 
            // BtnAll
            // 
            this.BtnAll.Image = global::BranoNex.Properties.Resources.SeriesSelectAll;
            this.BtnAll.Location = new System.Drawing.Point(12, 244);
            this.BtnAll.Name = "BtnAll";
            this.BtnAll.Size = new System.Drawing.Size(25, 23);
            this.BtnAll.TabIndex = 25;
            this.BtnAll.UseVisualStyleBackColor = true;
            this.BtnAll.Click += new System.EventHandler(this.BtnAllClick);
            // 
            // BtnDefault
            // 
            this.BtnDefault.Image = global::BranoNex.Properties.Resources.SelectDefaults;
            this.BtnDefault.Location = new System.Drawing.Point(74, 244);
            this.BtnDefault.Name = "BtnDefault";
            this.BtnDefault.Size = new System.Drawing.Size(25, 23);
            this.BtnDefault.TabIndex = 27;
            this.BtnDefault.UseVisualStyleBackColor = true;
            this.BtnDefault.Click += new System.EventHandler(this.BtnDefaultClick);
            // 
            // SeriesName
            // 
            this.SeriesName.AutoSize = true;
            this.SeriesName.Checked = true;
            this.SeriesName.CheckState = System.Windows.Forms.CheckState.Checked;
            this.SeriesName.Location = new System.Drawing.Point(330, 146);
            this.SeriesName.Name = "SeriesName";
            this.SeriesName.Size = new System.Drawing.Size(54, 17);
            this.SeriesName.TabIndex = 28;
            this.SeriesName.Text = "Name";
            this.SeriesName.UseVisualStyleBackColor = true;
            // 
            // ChartTemplateDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(465, 279);
            this.Controls.Add(this.SeriesName);
            this.Controls.Add(this.BtnDefault);
            this.Controls.Add(this.BtnNone);
            this.Controls.Add(this.BtnAll);
            this.Controls.Add(this.SeriesActive);
            this.Controls.Add(this.SeriesColor);
            this.Controls.Add(this.SeriesLinePen);
            this.Controls.Add(this.AxesEndvalues);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.GeneralLegend);
            this.Controls.Add(this.GeneralBorder);
            this.Controls.Add(this.GeneralTitle);
            this.Controls.Add(this.GeneralWall);
            this.Controls.Add(this.AxesSide);
            this.Controls.Add(this.AxesMinorGrid);
            this.Controls.Add(this.AxesTicks);
            this.Controls.Add(this.AxesPen);
            this.Controls.Add(this.AxesGrid);
            this.Controls.Add(this.AxesLabelFont);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.BtnOk);
            this.Controls.Add(this.General3D);
            this.Controls.Add(this.TemplateSelect);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ChartTemplateDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Chart Template Import";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
