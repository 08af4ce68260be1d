/*
 * A project item whose overridden Root methods are all empty, so it creates no window, keeps no
 * settings and has no data to delete. Only its finalizer acts, logging its ProjectId.
 */
using System.Xml;
using DevComponents.AdvTree;
using LvLogger;
using BranoNex.Views;

namespace BranoNex.ProjectItems
{
  public class Garbage : Root
  {
    #region Destructor

    ~Garbage()
    {
      Logger.Project.LogVerbose("Destructor PI Folder : " + ProjectId);
    }

    #endregion Destructor

    #region Overriden methods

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

    #endregion Overriden methods
  }
}
