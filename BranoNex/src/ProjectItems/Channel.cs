/*
 * A Channel project item whose Root lifecycle overrides all do nothing: creating a window,
 * activating, saving, loading, deleting data and cleaning up have no effect. Its only behavior is
 * the finalizer, which writes the project id to the verbose project log when the instance is
 * collected.
 */
using System.Xml;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using SyleNo;
using LvLogger;
using SolsaFen.Database;
using SolsaFen.Device;
using SolsaFen.Logging;
using SolsaFen.Xml;
using BranoNex.Views;
using Devart.Data.MySql;

namespace BranoNex.ProjectItems
{
    public class Channel : Root
    {
        ~Channel()
        {
            Logger.Project.LogVerbose("Destructor PI Channel : " + ProjectId);
        }

        public override void CreateWindow(Node node, bool loadDataFromDb, bool showWindow)
        {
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
