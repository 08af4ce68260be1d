/*
 * Shows a static table view for a project item. CreateWindow builds the view as a child of the
 * first open form, hooks its closing handler and shows it only when asked. The other lifecycle
 * overrides are empty, so nothing is saved, loaded or deleted.
 */
using System.Xml;
using System.Windows.Forms;
using DevComponents.AdvTree;
using LvLogger;
using BranoNex.Views;

namespace BranoNex.ProjectItems
{
    public class StaticTable : Root
    {
        ~StaticTable()
        {
            Logger.Project.LogVerbose("Destructor PI Static Table : " + ProjectId);
        }

        public override void CreateWindow(Node node, bool loadDataFromDb, bool showWindow)
        {
            // loadDataFromDb is not used here; the view receives only this item.
            ViewForm = new ViewStaticTable(this)
            {
                MdiParent = Application.OpenForms[0],
                StartPosition = FormStartPosition.Manual
            };

            // ReSharper disable UsePatternMatching
            (ViewForm as ViewStaticTable).FormClosing += (ViewForm as ViewStaticTable).DoFormClosing;
            // ReSharper restore UsePatternMatching
            if (showWindow)
            {
                ViewForm.Show();
            }
        }

        public override void Active(bool run)
        {
        }

        public override void SaveFileAndSettings(XmlNode node)
        {
        }

        public override void LoadFileAndSettings(XmlNode node)
        {
        }

        public override void DeleteData()
        {
        }

        public override void CleanUpView()
        {
        }
    }
}
