/*
 * A folder in the project tree whose Root lifecycle overrides are all empty, so it holds no
 * window, data or settings. Its finalizer only writes the project id to the verbose project log.
 */
using System.Xml;
using DevComponents.AdvTree;
using LvLogger;

namespace BranoNex.ProjectItems
{
    public class Folder : Root
    {
        ~Folder()
        {
            Logger.Project.LogVerbose("Destructor PI Folder : " + ProjectId);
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
