/*
 * Builds an export dialog whose option controls depend on the chosen export type, then writes that
 * export to the file the user picks. The private constructor stores the source (a dataset, a chart
 * item or neither), builds the fixed layout, and adds only the options the type needs into a
 * top-down panel. Browse proposes a file name and a filter based on the type. Export then reads
 * the option controls created for that same type and passes them, together with the progress bar,
 * to the matching exporter in the Database, Export or Device libraries. The dialog closes only
 * after a successful write.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BranoNex.ProjectItems;
using BranoNex.Properties;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using LvLogger;
using SolsaFen.Database;
using SolsaFen.Device;
using SolsaFen.Export;
using Steema.TeeChart;

namespace BranoNex.Dialogs
{
    /// <summary>
    ///     Export dialog: a dataset to CSV, XML, JSON or KML, a chart to a picture or CSV, or a screenshot of the
    ///     application or of the whole screen. The options shown depend on the export type; the result is written
    ///     to the file the user picks. Screenshots are taken when the dialog is created, before it is shown.
    /// </summary>
    public class ExportDialog : Form
    {
        /// <summary>
        /// DatasetExcel gets a title and an image but no options, and its Export button stays
        /// disabled. None keeps the "Nothing to export" title.
        /// </summary>
        public enum ExportTypes
        {
            None,
            DatasetCsv,
            DatasetKml,
            DatasetXml,
            DatasetJson,
            DatasetExcel,
            ChartPicture,
            ChartCsv,
            ScreenApplication,
            ScreenAll
        }

        /// <summary>
        ///     the chart of the chart exports, set by the caller after the constructor
        /// </summary>
        public TChart Chart { get; set; }

        /// <summary>
        /// exportType selects the options built in the constructor, the filter in FileFilter and
        /// the branch in BtnExportClick. Which constructor was called decides whether dataset,
        /// chartItem, both or neither are null. screenShot is set only for the two screen types.
        /// </summary>
        private readonly ExportTypes exportType;
        private readonly string connectionString;
        private readonly ProjectItems.RawDataset dataset;
        private readonly PiChart chartItem;
        private readonly Bitmap screenShot;

        private LabelX Header;
        private FlowLayoutPanel Options;
        private Panel BottomPanel;
        private LabelX FileLabel;
        private TextBoxX FileName;
        private ButtonX BtnBrowse;
        private ProgressBarX Progress;
        private ButtonX BtnExport;
        private ButtonX BtnClose;

        /// <summary>
        /// These controls are created only for the export types that use them and stay null for the
        /// others. Each branch of BtnExportClick therefore reads only the controls its own type
        /// built.
        /// </summary>
        private ComboBoxEx Separator;
        private CheckBoxX InsertName;
        private CheckBoxX InsertColumns;
        private CheckBoxX InsertValueTypes;
        private CheckBoxX InsertNull;
        private CheckBoxX CsvInsteadValue;
        private CheckBoxX Minimize;
        private CheckBoxX NoDoubleQuotes;
        private CheckBoxX InsertTitle;
        private CheckBoxX InsertSeriesNames;
        private CheckBoxX InsertColors;
        private CheckBoxX DateAsDouble;
        private ComboBoxEx LonColumn;
        private ComboBoxEx LatColumn;
        private ComboBoxEx AltColumn;
        private ComboBoxEx ColorColumn;
        private IntegerInput AltAddon;
        private ComboBoxEx PictureFormat;
        private IntegerInput JpgQuality;
        private PictureBox Preview;

        /// <summary>
        ///     screenshot of the application (the main window) or of the whole screen
        /// </summary>
        public ExportDialog(ExportTypes type, string connString) : this(type, connString, null, null)
        {
        }

        /// <summary>
        ///     dataset to CSV, XML, JSON or KML
        /// </summary>
        public ExportDialog(ExportTypes type, string connString, ProjectItems.RawDataset dataset) : this(type, connString, dataset, null)
        {
        }

        /// <summary>
        ///     chart to a picture or CSV; the caller sets <see cref="Chart" />
        /// </summary>
        public ExportDialog(ExportTypes type, string connString, PiChart chart) : this(type, connString, null, chart)
        {
        }

        /// <summary>
        /// InitializeComponent must run before the switch, because AddCheck, AddCombo and
        /// AddInteger add to Options, which it creates. The fields are set first so the switch and
        /// the header can read them.
        /// </summary>
        private ExportDialog(ExportTypes type, string connString, ProjectItems.RawDataset rawDataset, PiChart chart)
        {
            exportType = type;
            connectionString = connString;
            dataset = rawDataset;
            chartItem = chart;

            InitializeComponent();

            string title = "Nothing to export";
            Image image = null;
            // Options are added in the order they should appear, because the Options panel lays
            // its controls out top-down without wrapping.
            switch (type)
            {
                case ExportTypes.DatasetCsv:
                    title = "Dataset to CSV";
                    image = Resources.ExportDatasetCsv;
                    Separator = AddCombo("Separator", ";", ",", "Tab");
                    InsertName = AddCheck("InsertName", "Dataset name in the first line", true);
                    InsertColumns = AddCheck("InsertColumns", "Column names", true);
                    InsertValueTypes = AddCheck("InsertValueTypes", "Column value types", false);
                    InsertNull = AddCheck("InsertNull", "'null' for empty cells", false);
                    break;
                case ExportTypes.DatasetXml:
                    title = "Dataset to XML";
                    image = Resources.ExportDatasetXml;
                    InsertName = AddCheck("InsertName", "Dataset name", true);
                    InsertColumns = AddCheck("InsertColumns", "Column names", true);
                    InsertValueTypes = AddCheck("InsertValueTypes", "Column value types", false);
                    InsertNull = AddCheck("InsertNull", "'null' for empty cells", false);
                    CsvInsteadValue = AddCheck("CsvInsteadValue", "A row as one separated text instead of Value elements", false);
                    Separator = AddCombo("Separator", ";", ",", "Tab");
                    Minimize = AddCheck("Minimize", "Minimize (no indents and line breaks)", false);
                    break;
                case ExportTypes.DatasetJson:
                    title = "Dataset to JSON";
                    image = Resources.ExportDatasetJson;
                    InsertName = AddCheck("InsertName", "Dataset name", true);
                    InsertColumns = AddCheck("InsertColumns", "Column names", true);
                    InsertValueTypes = AddCheck("InsertValueTypes", "Column value types", false);
                    InsertNull = AddCheck("InsertNull", "null for empty cells (else an empty array)", true);
                    NoDoubleQuotes = AddCheck("NoDoubleQuotes", "Numbers without quotes", true);
                    Minimize = AddCheck("Minimize", "Minimize (no indents and line breaks)", false);
                    break;
                case ExportTypes.DatasetKml:
                    title = "Dataset to KML (Google Earth)";
                    image = Resources.ExportDatasetKml;
                    // The sensors' types preselect the columns; the plug-ins name the GPS types differently.
                    var sensors = new List<Sensor>();
                    // GetSensorValues fills the list passed in. Those sensors give the types used
                    // to preselect columns, while the combo items come from the table's column
                    // names.
                    Base.GetSensorValues(connString, dataset.DeviceId, dataset.Channel, sensors);
                    string[] columns = DbData.GetSensorNamesFromTable(connString, dataset.DataTableName).ToArray();
                    LonColumn = AddCombo("Longitude", columns);
                    LonColumn.Text = GpsColumn(sensors, SensorTypesDetail.GPS_Long, SensorTypesDetail.Longitude, SensorTypesDetail.Position_Longitude);
                    LatColumn = AddCombo("Latitude", columns);
                    LatColumn.Text = GpsColumn(sensors, SensorTypesDetail.GPS_Lat, SensorTypesDetail.Latitude, SensorTypesDetail.Position_Latitude);
                    AltColumn = AddCombo("Altitude", columns);
                    AltColumn.Text = GpsColumn(sensors, SensorTypesDetail.GPS_Alt, SensorTypesDetail.Altitude_Gps, SensorTypesDetail.Altitude);
                    // An empty colour column colours the track by its altitude.
                    ColorColumn = AddCombo("Track colour by (empty: altitude)", new[] { string.Empty }.Concat(columns).ToArray());
                    ColorColumn.Text = GpsColumn(sensors, SensorTypesDetail.GPS_Speed, SensorTypesDetail.Speed_Gps, SensorTypesDetail.Speed);
                    // The altitude addon is limited to -10000 to 10000 and starts at 0.
                    AltAddon = AddInteger("Altitude addon (m)", 0, -10000, 10000);
                    break;
                case ExportTypes.DatasetExcel:
                    title = "Dataset to Excel";
                    image = Resources.ExportDatasetXls;
                    break;
                case ExportTypes.ChartPicture:
                    title = "Chart to a picture";
                    image = Resources.ExportChart;
                    PictureFormat = AddCombo("Picture format", "PNG", "JPEG", "BMP");
                    break;
                case ExportTypes.ChartCsv:
                    title = "Chart to CSV";
                    image = Resources.ExportChartToCsv;
                    Separator = AddCombo("Separator", ";", ",", "Tab");
                    InsertTitle = AddCheck("InsertTitle", "Chart title in the first line", true);
                    InsertSeriesNames = AddCheck("InsertSeriesNames", "Series names", true);
                    InsertColors = AddCheck("InsertColors", "Series colours (#RRGGBB)", false);
                    DateAsDouble = AddCheck("DateAsDouble", "Date and time as numbers (OLE Automation dates)", false);
                    break;
                case ExportTypes.ScreenApplication:
                case ExportTypes.ScreenAll:
                    title = type == ExportTypes.ScreenAll ? "Screenshot of the screen" : "Screenshot of the application";
                    image = type == ExportTypes.ScreenAll ? Resources.ExportScreen : Resources.ExportAppScreenshot;
                    // Application.OpenForms[0] is the first form the application opened. The
                    // captured bitmap is used both for the preview and for saving.
                    screenShot = type == ExportTypes.ScreenAll
                                     ? Screenshot.CopyScreen()
                                     : Screenshot.CopyApplication(Application.OpenForms[0]);
                    PictureFormat = AddCombo("Picture format", "PNG", "JPEG");
                    JpgQuality = AddInteger("JPEG quality (0 - 100)", 90, 0, 100);
                    // The preview uses Zoom to scale the whole screenshot into 400 by 200 while
                    // keeping its proportions.
                    Preview = new PictureBox
                                  {
                                      Name = "Preview",
                                      Image = screenShot,
                                      SizeMode = PictureBoxSizeMode.Zoom,
                                      BorderStyle = BorderStyle.FixedSingle,
                                      Size = new Size(400, 200)
                                  };
                    Options.Controls.Add(Preview);
                    break;
            }

            // The header shows the dataset or chart text under the title. A screenshot has
            // neither, so it shows the title alone.
            string source = dataset != null ? dataset.NodeFormText : chartItem != null ? chartItem.NodeFormText : null;
            Text = "Export - " + title;
            Header.Text = "<b>" + title + "</b>" + (source != null ? "<br/>" + source : string.Empty);
            Header.Image = image;
            // Excel has no exporter, so there is nothing to write for it.
            BtnExport.Enabled = type != ExportTypes.None && type != ExportTypes.DatasetExcel;
            // Browse is enabled and disabled together with Export, since there is no file to pick
            // when nothing can be written.
            BtnBrowse.Enabled = BtnExport.Enabled;
        }

        /// <summary>
        ///     the first sensor of one of the types given, in the order of the types
        /// </summary>
        private static string GpsColumn(List<Sensor> sensors, params SensorTypesDetail[] details)
        {
            // Types are tried in the order given, not in the order of the sensors. If sensors
            // titled Lon (type Longitude) and GpsLon (type GPS_Long) both exist, the call for
            // GPS_Long, Longitude, Position_Longitude returns GpsLon. When no type matches, it
            // returns an empty string.
            return details.SelectMany(d => sensors.Where(s => s.TypeDetail == d)).Select(s => s.Title).FirstOrDefault() ?? string.Empty;
        }

        private CheckBoxX AddCheck(string name, string text, bool check)
        {
            // AutoSize lets the long option texts take their full width in the flow panel.
            var box = new CheckBoxX { Name = name, Text = text, Checked = check, AutoSize = true };
            Options.Controls.Add(box);
            return box;
        }

        private ComboBoxEx AddCombo(string label, params string[] items)
        {
            // The label's top margin of 8 lines it up with the combo next to it.
            Options.Controls.Add(new LabelX { Text = label, AutoSize = true, Margin = new Padding(3, 8, 3, 0) });
            // The control name is the first word of the label, so "Track colour by (empty:
            // altitude)" becomes "Track". DropDownList allows only the listed items, and the first
            // item is preselected when there is one.
            var combo = new ComboBoxEx { Name = label.Split(' ')[0], DropDownStyle = ComboBoxStyle.DropDownList, Width = 250 };
            combo.Items.AddRange(items);
            if (items.Length > 0)
                combo.SelectedIndex = 0;
            Options.Controls.Add(combo);
            return combo;
        }

        private IntegerInput AddInteger(string label, int value, int min, int max)
        {
            Options.Controls.Add(new LabelX { Text = label, AutoSize = true, Margin = new Padding(3, 8, 3, 0) });
            // IntegerInput keeps its value between min and max, for example 0 to 100 for the JPEG
            // quality.
            var input = new IntegerInput { MinValue = min, MaxValue = max, Value = value, ShowUpDown = true, Width = 100, Height = 20 };
            Options.Controls.Add(input);
            return input;
        }

        /// <summary>
        ///     the separator chosen in the combo, "Tab" stands for a tab character
        /// </summary>
        private string SeparatorText
        {
            // The separator combo lists ";", "," and "Tab", and only "Tab" needs to be translated
            // into a character.
            get { return Separator.Text == "Tab" ? "\t" : Separator.Text; }
        }

        /// <summary>
        /// Data exports get their filter from the type alone. Every other type reaches the second
        /// switch, where the picture format decides: BMP gives *.bmp, and any text other than JPEG
        /// or BMP falls back to PNG.
        /// </summary>
        private string FileFilter()
        {
            switch (exportType)
            {
                case ExportTypes.DatasetCsv:
                case ExportTypes.ChartCsv:
                    return "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
                case ExportTypes.DatasetXml:
                    return "XML files (*.xml)|*.xml|All files (*.*)|*.*";
                case ExportTypes.DatasetJson:
                    return "JSON files (*.json)|*.json|All files (*.*)|*.*";
                case ExportTypes.DatasetKml:
                    return "KML files (*.kml)|*.kml|All files (*.*)|*.*";
            }
            switch (PictureFormat.Text)
            {
                case "JPEG":
                    return "JPEG pictures (*.jpg)|*.jpg|All files (*.*)|*.*";
                case "BMP":
                    return "Bitmap pictures (*.bmp)|*.bmp|All files (*.*)|*.*";
            }
            return "PNG pictures (*.png)|*.png|All files (*.*)|*.*";
        }

        private void BtnBrowseClick(object sender, EventArgs e)
        {
            // The file name is proposed from the dataset or chart text, without characters a file name cannot hold.
            string name = dataset != null ? dataset.NodeFormText : chartItem != null ? chartItem.NodeFormText : "Screenshot";
            // Characters a file name cannot hold become '_', so "Run 3/4" turns into "Run 3_4". A
            // null text turns into "Export".
            name = new string((name ?? "Export").Select(c => Path.GetInvalidFileNameChars().Contains(c) ? '_' : c).ToArray());
            // AddExtension appends the extension of the chosen filter when the user types a name
            // without one. OverwritePrompt asks before replacing an existing file.
            var dlg = new SaveFileDialog { Filter = FileFilter(), FileName = name, OverwritePrompt = true, AddExtension = true };
            if (dlg.ShowDialog(this) == DialogResult.OK)
                FileName.Text = dlg.FileName;
        }

        /// <summary>
        ///     Writes the export into the chosen file (asking for one first when none is given) and closes the dialog.
        ///     On an error the dialog stays open.
        /// </summary>
        private void BtnExportClick(object sender, EventArgs e)
        {
            // With no file name, the browse dialog opens first. If it is cancelled, the name is
            // still empty and nothing is written.
            if (FileName.Text.Length == 0)
                BtnBrowseClick(sender, e);
            if (FileName.Text.Length == 0)
                return;

            string file = FileName.Text;
            // The wait cursor is reset in finally on both success and failure. The progress bar
            // starts at 0 and is handed to the exporters so they can move it.
            Cursor = Cursors.WaitCursor;
            Progress.Value = 0;
            try
            {
                switch (exportType)
                {
                    case ExportTypes.DatasetCsv:
                        // DataStartId is cast to int, while DataEndId is passed unchanged.
                        File.WriteAllText(file, Dataset.ExportToCsv(connectionString, dataset.NodeFormText, dataset.DataTableName, (int)dataset.DataStartId, dataset.DataEndId,
                                                                    SeparatorText, InsertColumns.Checked, InsertName.Checked, InsertNull.Checked, InsertValueTypes.Checked, Progress));
                        break;
                    case ExportTypes.DatasetXml:
                        File.WriteAllText(file, Dataset.ExportToXml(connectionString, dataset.NodeFormText, dataset.DataTableName, (int)dataset.DataStartId, dataset.DataEndId,
                                                                    SeparatorText, InsertColumns.Checked, InsertName.Checked, InsertNull.Checked, CsvInsteadValue.Checked,
                                                                    InsertValueTypes.Checked, Minimize.Checked, Progress));
                        break;
                    case ExportTypes.DatasetJson:
                        File.WriteAllText(file, Dataset.ExportToJson(connectionString, dataset.NodeFormText, dataset.DataTableName, (int)dataset.DataStartId, dataset.DataEndId,
                                                                     InsertColumns.Checked, InsertName.Checked, InsertNull.Checked, InsertValueTypes.Checked, Minimize.Checked,
                                                                     NoDoubleQuotes.Checked, Progress));
                        break;
                    case ExportTypes.DatasetKml:
                        // KML coordinates always use a dot as the decimal mark.
                        File.WriteAllText(file, Kml.ExportToKml(connectionString, dataset.NodeFormText, dataset.DataTableName, (int)dataset.DataStartId, dataset.DataEndId,
                                                                LonColumn.Text, LatColumn.Text, AltColumn.Text, ColorColumn.Text.Length == 0 ? null : ColorColumn.Text,
                                                                AltAddon.Value, Progress, CultureInfo.InvariantCulture));
                        break;
                    case ExportTypes.ChartPicture:
                        // The chart picture is saved by the TeeChart export in the format chosen
                        // in the combo, with PNG for any other text.
                        switch (PictureFormat.Text)
                        {
                            case "JPEG":
                                Chart.Export.Image.JPEG.Save(file);
                                break;
                            case "BMP":
                                Chart.Export.Image.Bitmap.Save(file);
                                break;
                            default:
                                Chart.Export.Image.PNG.Save(file);
                                break;
                        }
                        break;
                    case ExportTypes.ChartCsv:
                        File.WriteAllText(file, SolsaFen.Export.Chart.ExportChartToCsv(Chart, SeparatorText, InsertTitle.Checked, InsertSeriesNames.Checked, InsertColors.Checked,
                                                                                       DateAsDouble.Checked, Progress));
                        break;
                    case ExportTypes.ScreenApplication:
                    case ExportTypes.ScreenAll:
                        // The JPEG quality control is used only for JPEG; PNG ignores it.
                        if (PictureFormat.Text == "JPEG")
                            Screenshot.SaveToJpg(file, screenShot, JpgQuality.Value);
                        else
                            Screenshot.SaveToPng(file, screenShot);
                        break;
                }
                // Progress reaches 100, the path is logged and the dialog closes only when every
                // step above succeeded. Any exception instead shows its message and leaves the
                // dialog open with the chosen file name for another try.
                Progress.Value = 100;
                Logger.Gui.LogMessage("Export written : " + file);
                Close();
            }
            catch (Exception ex)
            {
                Logger.Gui.LogException(ex);
                MessageBoxEx.Show("<b>The export could not be written</b><br/><br/>" + ex.Message, @"Export", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Builds the fixed layout: a white header, the scrolling top-down Options panel and a
        /// bottom panel with the file box, progress bar and buttons. Options is added before
        /// BottomPanel and Header, so its Fill docking takes only the space those two leave. Enter
        /// triggers Export through AcceptButton, and Escape or Close shuts the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            Header = new LabelX();
            Options = new FlowLayoutPanel();
            BottomPanel = new Panel();
            FileLabel = new LabelX();
            FileName = new TextBoxX();
            BtnBrowse = new ButtonX();
            Progress = new ProgressBarX();
            BtnExport = new ButtonX();
            BtnClose = new ButtonX();
            BottomPanel.SuspendLayout();
            SuspendLayout();
            // 
            // Header
            // 
            Header.BackColor = Color.White;
            Header.Dock = DockStyle.Top;
            Header.Name = "Header";
            Header.Padding = new Padding(12, 0, 12, 0);
            Header.Size = new Size(460, 56);
            Header.ImageAlign = ContentAlignment.MiddleRight;
            Header.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // Options
            // 
            Options.AutoScroll = true;
            Options.Dock = DockStyle.Fill;
            Options.FlowDirection = FlowDirection.TopDown;
            Options.Name = "Options";
            Options.Padding = new Padding(12, 8, 12, 8);
            Options.WrapContents = false;
            // 
            // FileLabel
            // 
            FileLabel.Location = new Point(12, 6);
            FileLabel.Name = "FileLabel";
            FileLabel.Size = new Size(200, 20);
            FileLabel.Text = "Export to file";
            // 
            // FileName
            // 
            FileName.Location = new Point(12, 28);
            FileName.Name = "FileName";
            FileName.Size = new Size(390, 20);
            // 
            // BtnBrowse
            // 
            BtnBrowse.Image = Resources.ExportAsFile;
            BtnBrowse.Location = new Point(408, 26);
            BtnBrowse.Name = "BtnBrowse";
            BtnBrowse.Size = new Size(40, 24);
            BtnBrowse.Text = "...";
            BtnBrowse.Click += BtnBrowseClick;
            // 
            // Progress
            // 
            Progress.Location = new Point(12, 62);
            Progress.Name = "Progress";
            Progress.Size = new Size(230, 22);
            // 
            // BtnExport
            // 
            BtnExport.Location = new Point(280, 60);
            BtnExport.Name = "BtnExport";
            BtnExport.Size = new Size(80, 26);
            BtnExport.Text = "<b>Export</b>";
            BtnExport.Click += BtnExportClick;
            // 
            // BtnClose
            // 
            BtnClose.DialogResult = DialogResult.Cancel;
            BtnClose.Location = new Point(368, 60);
            BtnClose.Name = "BtnClose";
            BtnClose.Size = new Size(80, 26);
            BtnClose.Text = "Close";
            BtnClose.Click += (s, e) => Close();
            // 
            // BottomPanel
            // 
            BottomPanel.Controls.Add(FileLabel);
            BottomPanel.Controls.Add(FileName);
            BottomPanel.Controls.Add(BtnBrowse);
            BottomPanel.Controls.Add(Progress);
            BottomPanel.Controls.Add(BtnExport);
            BottomPanel.Controls.Add(BtnClose);
            BottomPanel.Dock = DockStyle.Bottom;
            BottomPanel.Name = "BottomPanel";
            BottomPanel.Size = new Size(460, 96);
            // 
            // ExportDialog
            // 
            AcceptButton = BtnExport;
            CancelButton = BtnClose;
            ClientSize = new Size(460, 480);
            Controls.Add(Options);
            Controls.Add(BottomPanel);
            Controls.Add(Header);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ExportDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            BottomPanel.ResumeLayout(false);
            BottomPanel.PerformLayout();
            ResumeLayout(false);
        }
    }
}
