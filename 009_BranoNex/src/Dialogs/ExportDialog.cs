using System.Windows.Forms;
using Steema.TeeChart;

namespace BranoNex.Dialogs
{
    /// <summary>
    ///     Export dialog for datasets, charts and screenshots.
    ///     Only the members its callers use so far; the dialog itself comes with the export issue.
    /// </summary>
    public class ExportDialog : Form
    {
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

        public TChart Chart { get; set; }

        public ExportDialog(ExportTypes type, string connString)
        {
        }

        public ExportDialog(ExportTypes type, string connString, ProjectItems.RawDataset dataset)
        {
        }

        public ExportDialog(ExportTypes type, string connString, ProjectItems.PiChart chart)
        {
        }
    }
}
