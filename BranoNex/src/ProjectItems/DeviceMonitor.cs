/*
 * Holds a device and shows its monitor log in an MDI child window. CreateWindow builds a
 * DeviceMonitorFrm and subscribes it to the LogDeviceMonitor event of every entry in
 * Device.Sources. CleanUpView removes those same handlers. So Device must be set before
 * CreateWindow, and CreateWindow must run before CleanUpView.
 */
using System;
using System.Xml;
using DevComponents.AdvTree;
using LvLogger;
using BranoNex.Views;
using SolsaFen.Device;

namespace BranoNex.ProjectItems
{
  public class DeviceMonitor : Root
  {
    #region Members

    private DeviceBase device;

    #endregion Members

    #region Properties

    public DeviceBase Device
    {
      set { device = value; }
      get { return device; }
    }

    #endregion Properties

    #region Destructor

    ~DeviceMonitor()
    {
      Logger.Project.LogVerbose("Destructor PI DeviceMonitor : " + ProjectId);
    }

    #endregion Destructor

    #region Overriden methods

    public override void CreateWindow(Node node, bool loadDataFromDb, bool showWindow)
    {
      ProjectNode = node;

      // The first open form becomes the MDI parent, and the regex strips markup tags from the node
      // text for the title, e.g. "<b>Pump 1</b>" becomes "Pump 1".
      ViewForm = new DeviceMonitorFrm(this)
                   {
                     MdiParent = System.Windows.Forms.Application.OpenForms[0],
                     StartPosition = System.Windows.Forms.FormStartPosition.Manual,
                     Text = System.Text.RegularExpressions.Regex.Replace(node.Text, @"<(.|\n)*?>", string.Empty)
                   };

      // Handle device monitor log events
      foreach (var deviceCore in Device.Sources)
      {
        // Each source now holds a reference to the form's handler until CleanUpView removes it.
        deviceCore.LogDeviceMonitor += ((DeviceMonitorFrm)ViewForm).LogDeviceMonitor;
      }

      ViewForm.FormClosing += ((ViewForm as DeviceMonitorFrm).DoFormClosing);
      if (showWindow)
      {
        ViewForm.Show();
      }
    }

    /// <summary>
    /// Saving, loading, activation and data deletion do nothing for this item.
    /// </summary>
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
      // Remove events
      foreach (var deviceCore in Device.Sources)
      {
        // Detaching needs the same form instance that CreateWindow subscribed, so ViewForm must
        // not be replaced in between.
        deviceCore.LogDeviceMonitor -= ((DeviceMonitorFrm)ViewForm).LogDeviceMonitor;
      }
    }

    #endregion Overriden methods
  }
}
