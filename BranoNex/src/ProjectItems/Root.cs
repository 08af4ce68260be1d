namespace BranoNex.ProjectItems
{
    using System.Text.RegularExpressions;
    using System.Xml;

    using DevComponents.AdvTree;
    using System;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using SolsaFen.Xml;
    using LvLogger;

    /// <summary>
    /// The base class of all project tree items.
    /// </summary>
    public abstract class Root
    {
        /// <summary>
        /// The <see cref="NodeTypes"/> for all database hostet data.
        /// </summary>
        public static readonly NodeTypes[] DatabaseTypes = new[] { NodeTypes.Device, NodeTypes.DeviceMonitor, NodeTypes.Channel, NodeTypes.Garbage, NodeTypes.Folder, NodeTypes.RawDataset };

        /// <summary>
        /// The <see cref="NodeTypes"/> for all database hostet data with xml settings.
        /// </summary>
        public static readonly NodeTypes[] DatabaseAndXmlTypes = new[] { NodeTypes.DeviceMonitor };

        #region Properties

        /// <summary>
        /// Gets or sets the project.
        /// </summary>
        public Project Project { get; set; }

        /// <summary>
        /// Gets or sets the project id.
        /// </summary>
        public int ProjectId { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="Node"/> this item is bond to.
        /// </summary>
        public DevComponents.AdvTree.Node ProjectNode { get; set; }

        /// <summary>
        /// Gets or sets the create date.
        /// </summary>
        public DateTime CreateDate { get; set; }

        /// <summary>
        /// Gets or sets the associated <see cref="NodeTypes"/>..
        /// </summary>
        public NodeTypes NodeType { get; set; }

        /// <summary>
        /// Gets or sets the node and view text.
        /// </summary>
        public string NodeFormText { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        public string Description { get; set; }
        
        /// <summary>
        /// Gets or sets the original parent item id. This is used when this item is deleted and is then placed in the garbage Folder.
        /// </summary>
        public int OriginalParent { get; set; }

        /// <summary>
        /// Gets or sets the device id.
        /// </summary>
        public int DeviceId { get; set; }

        /// <summary>
        /// Gets or sets the device Clone id.
        /// </summary>
        public int CloneId { get; set; }

        /// <summary>
        /// Gets or sets the device channel.
        /// </summary>
        public int Channel { get; set; }

        /// <summary>
        /// Gets or sets the dataset table name.
        /// </summary>
        public string DataTableName { get; set; }

        /// <summary>
        /// Gets or sets the dataset start Id.
        /// </summary>
        public int? DataStartId { get; set; }

        /// <summary>
        /// Gets or sets the dataset open end Id.
        /// </summary>
        public int? DataEndId { get; set; }

        /// <summary>
        /// Gets or sets the setting Id.
        /// </summary>
        public int? SettingId { get; set; }

        #region record source details

        /* Live monitor record sources */

        /// <summary>
        /// Gets or sets the source host name or adress.
        /// </summary>
        public string Host { get; set; }

        /// <summary>
        /// Gets or sets the source class name.
        /// </summary>
        public string SourceClass { get; set; }

        /// <summary>
        /// Gets or sets the source setting value.
        /// </summary>
        public string SourceSettingValue { get; set; }

        /// <summary>
        /// Gets or sets the source record interval time in milliseconds.
        /// </summary>
        public int SourceInterval { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the source should status be active.
        /// </summary>
        public bool SourceActive { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the source should start automatically.
        /// </summary>
        public bool SourceAutoStart { get; set; }

        #endregion

        /// <summary>
        /// Gets or sets the parent id.
        /// </summary>
        public int TreeParentId { get; set; }

        /// <summary>
        /// Gets or sets the view Guid.
        /// </summary>
        public Guid ViewGuid { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether View is Deleted.
        /// </summary>
        public bool ViewDelete { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether View should close.
        /// </summary>
        public bool ViewCodeClose { get; set; }

        /// <summary>
        /// Gets or sets the Create view Form.
        /// </summary>
        public Form ViewForm { get; set; }

        /// <summary>
        /// Gets or sets the View File name.
        /// </summary>
        public string ViewFile { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this item has a view whose text is saved.
        /// </summary>
        public bool ViewItem { get; set; }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="Root"/> class.
        /// </summary>
        protected Root()
        {
            this.NodeType = NodeTypes.None;
            // The value -1 marks an id as not set, and LoadDetails uses the same value for missing
            // attributes.
            this.ProjectId = -1;
            this.ProjectNode = null;
            this.OriginalParent = -1;

            this.DeviceId = -1;
            this.CloneId = -1;
            this.Channel = -1;
            this.DataTableName = null;
            this.DataStartId = -1;
            this.DataEndId = -1;
            
            this.SettingId = null;

            this.SourceInterval = -1;
            this.SourceActive = false;
            this.SourceAutoStart = false;
            
            this.TreeParentId = -1;

            // Each new item gets a fresh Guid, so it has no View entry until Save or SaveViewText
            // creates one.
            this.ViewGuid = System.Guid.NewGuid();
            this.ViewForm = null;
            this.ViewDelete = false;
            this.ViewCodeClose = false;
            this.ViewItem = false;
        }

        /// <summary>
        /// Save settings.
        /// </summary>
        /// <param name="windowIsVisible">
        /// The window Is Visible.
        /// </param>
        public void Save(bool windowIsVisible)
        {
            var windowNode = this.Project.Conf.Data.SelectSingleNode(string.Format("/LogViewStudio/Gui/View[@Guid='{0}']", this.ViewGuid));

            if (windowNode == null)
            {
                // The /LogViewStudio/Gui element must already exist. The new View element is
                // tagged with the Guid so later lookups find it.
                windowNode = this.Project.Conf.Data.SelectSingleNode("/LogViewStudio/Gui").CreateXmlNode("View");
                this.Project.Conf.Data.ChangeAttribText(windowNode, "Guid", this.ViewGuid.ToString());
            }

            this.SaveWindow(windowNode, windowIsVisible);
            this.SaveDetails(windowNode);
            this.SaveFileAndSettings(windowNode);

            // With a visible window the changes stay only in the in-memory document. The settings
            // file is written here only when windowIsVisible is false.
            if (!windowIsVisible)
            {
                this.Project.Conf.SaveSettings();
            }            
        }

        /// <summary>
        /// Save Window.
        /// </summary>
        /// <param name="node">
        /// The node.
        /// </param>
        /// <param name="windowIsVisible">
        /// The window Is Visible.
        /// </param>
        public void SaveWindow(XmlNode node, bool windowIsVisible)
        {
            // window position...
            var detailsNode = this.Project.Conf.Data.ChangeNodeText(node, "/Window");

            if (this.ViewForm != null && this.ViewForm.Visible)
            {
                // Position and size are stored only in the Normal state. Otherwise the bounds of a
                // maximized or minimized window would replace the restored size.
                if (this.ViewForm.WindowState == FormWindowState.Normal)
                {
                    this.Project.Conf.Data.ChangeAttribText(detailsNode, "X", this.ViewForm.Left.ToString(CultureInfo.InvariantCulture));
                    this.Project.Conf.Data.ChangeAttribText(detailsNode, "Y", this.ViewForm.Top.ToString(CultureInfo.InvariantCulture));
                    this.Project.Conf.Data.ChangeAttribText(detailsNode, "H", this.ViewForm.Height.ToString(CultureInfo.InvariantCulture));
                    this.Project.Conf.Data.ChangeAttribText(detailsNode, "W", this.ViewForm.Width.ToString(CultureInfo.InvariantCulture));
                }

                // window state...
                this.Project.Conf.Data.ChangeNodeText(node, "/WindowState", this.ViewForm.WindowState.ToString());
            }

            // Visible comes from the argument, not from ViewForm.Visible. It is written even when
            // there is no form.
            this.Project.Conf.Data.ChangeAttribText(detailsNode, "Visible", windowIsVisible.ToString());
        }

        /// <summary>
        /// Save Xml Node settings.
        /// </summary>
        /// <param name="node">The Xml Node where to save the settings.</param>
        public void SaveDetails(XmlNode node)
        {
            this.Project.Conf.Data.ChangeAttribText(node, "Guid", this.ViewGuid.ToString());
            this.Project.Conf.Data.ChangeAttribText(node, "Type", this.NodeType.ToString());

            // project settings...
            var projectNode = this.Project.Conf.Data.ChangeNodeText(node, "/Project");
            this.Project.Conf.Data.ChangeAttribText(projectNode, "ParentId", this.TreeParentId.ToString(CultureInfo.InvariantCulture));

            // ProjectId is stored only for DeviceMonitor items, the only entry in
            // DatabaseAndXmlTypes.
            if (DatabaseAndXmlTypes.Contains(this.NodeType))
            {
                this.Project.Conf.Data.ChangeAttribText(projectNode, "ProjectId", this.ProjectId.ToString(CultureInfo.InvariantCulture));
            }

            // dataset settings...
            var dataNode = this.Project.Conf.Data.ChangeNodeText(node, "/RawData");
            this.Project.Conf.Data.ChangeAttribText(dataNode, "DevId", this.DeviceId.ToString(CultureInfo.InvariantCulture));
            this.Project.Conf.Data.ChangeAttribText(dataNode, "DevChn", this.Channel.ToString(CultureInfo.InvariantCulture));
            // DataStartId and DataEndId are nullable. A null value is written as an empty
            // attribute, and LoadDetails reads an empty attribute back as -1, so null does not
            // survive a save and reload.
            this.Project.Conf.Data.ChangeAttribText(dataNode, "StartId", this.DataStartId.ToString());
            this.Project.Conf.Data.ChangeAttribText(dataNode, "EndId", this.DataEndId.ToString());
            this.Project.Conf.Data.ChangeAttribText(dataNode, "TableName", this.DataTableName);

            // view (window)
            this.Project.Conf.Data.ChangeNodeText(node, "Text", this.NodeFormText ?? "UNKNOWN");
        }

        /// <summary>
        /// Save the <see cref="NodeFormText"/> only.
        /// </summary>
        public void SaveViewText()
        {
            // This only applies to items whose view text is saved. Unlike Save, it always writes
            // the settings file.
            if (!this.ViewItem)
                return;

            var viewNode = this.Project.Conf.Data.SelectSingleNode(string.Format("/LogViewStudio/Gui/View[@Guid='{0}']", this.ViewGuid));

            if (viewNode == null)
            {
                viewNode = this.Project.Conf.Data.SelectSingleNode("/LogViewStudio/Gui").CreateXmlNode("View");
                this.Project.Conf.Data.ChangeAttribText(viewNode, "Guid", this.ViewGuid.ToString());
            }

            // view (window)
            this.Project.Conf.Data.ChangeNodeText(viewNode, "Text", this.NodeFormText);
            this.Project.Conf.SaveSettings();
        }

        /// <summary>
        /// Load GUI content.
        /// </summary>
        /// <param name="node">
        /// The tree Node.
        /// </param>
        /// <param name="showView">
        /// The showView.
        /// </param>
        public void Load(Node node, bool showView)
        {
            var viewNode = this.Project.Conf.Data.SelectSingleNode(string.Format("/LogViewStudio/Gui/View[@Guid='{0}']", this.ViewGuid));

            // Without a matching View entry nothing is loaded and no window is created. Only a
            // warning is logged.
            if (viewNode == null)
            {
                Logger.Project.LogWarning("Can´t find View with Guid {0} in settings XML", this.ViewGuid);
                return;
            }

            // Details are loaded before CreateWindow, so the device, channel, dataset and text
            // fields are already filled when the window is built.
            this.LoadDetails(viewNode);

            // Window
            bool visible = false;
            
            XmlNode viewWindow = viewNode.SelectSingleNode("Window");
            if (viewWindow != null)
            {
                if (viewWindow.Attributes != null)
                {
                    // This matches the "True" that bool.ToString() produces in SaveWindow.
                    // SaveWindow always writes Visible, so any Window element it created carries
                    // that attribute.
                    visible = viewWindow.Attributes["Visible"].InnerText == "True";
                }
            }

            // The tree node must have at least two cells. The hosted item is enabled when showView
            // is set, otherwise only if the view was saved as visible.
            if (node.Cells[1].HostedItem != null)
            {
                node.Cells[1].HostedItem.Enabled = showView ? true : visible;
            }

            // The window is rebuilt only when showView forces it or the saved state was visible.
            // Otherwise only the cell's enabled state is updated.
            if (!showView && !visible)
                return;

            // recreate view...
            this.CreateWindow(node, false, false);

            // load Xml Node Settings...
            this.LoadWindow(viewNode);
            // LoadWindow and LoadFileAndSettings use ViewForm, so they must run after CreateWindow
            // has assigned it.
            this.LoadFileAndSettings(viewNode);

            // The form is shown only after the saved bounds and state are applied, so it opens
            // where it was left.
            this.ViewForm.Show();
        }

        /// <summary>
        /// Load Xml Node settings.
        /// </summary>
        /// <param name="node">The Xml Node where the settings are saved.</param>
        public void LoadDetails(XmlNode node)
        {

            // The RawData element must exist. A missing or empty attribute becomes -1, the same
            // value the constructor uses for "not set".
            var value = node.SelectSingleNode("RawData").ReadAttribute("DevId");
            this.DeviceId = string.IsNullOrEmpty(value) ? -1 : Convert.ToInt32(value);

            value = node.SelectSingleNode("RawData").ReadAttribute("DevChn");
            this.Channel = string.IsNullOrEmpty(value) ? -1 : Convert.ToInt32(value);

            value = node.SelectSingleNode("RawData").ReadAttribute("StartId");
            this.DataStartId = string.IsNullOrEmpty(value) ? -1 : Convert.ToInt32(value);

            value = node.SelectSingleNode("RawData").ReadAttribute("EndId");
            this.DataEndId = string.IsNullOrEmpty(value) ? -1 : Convert.ToInt32(value);

            value = node.SelectSingleNode("RawData").ReadAttribute("TableName");
            // Both a missing and an empty TableName become string.Empty, so a null table name
            // comes back as an empty string.
            this.DataTableName = !string.IsNullOrEmpty(value) ? value : string.Empty;

            // Window
            var textNode = node.SelectSingleNode("Text");
            if (textNode != null)
            {
                this.NodeFormText = textNode.InnerText;
            }

            XmlNode fileNode = node.SelectSingleNode("File");
            if (fileNode != null)
            {
                // If there is no File element, ViewFile keeps its current value.
                this.ViewFile = !string.IsNullOrEmpty(fileNode.InnerText) ? fileNode.InnerText : string.Empty;
            }
        }

        /// <summary>
        /// Load the window.
        /// </summary>
        /// <param name="node">
        /// The nofe to load from the xml settings.
        /// </param>
        public void LoadWindow(XmlNode node)
        {
            // window position...
            this.ViewForm.WindowState = FormWindowState.Normal;

            // WindowState is forced to Normal just before this so the saved bounds apply to the
            // normal window. The saved state is applied only after the bounds. The Window element
            // must exist here.
            var value = node.SelectSingleNode("Window").ReadAttribute("X");
            if (!string.IsNullOrEmpty(value))
            {
                this.ViewForm.Left = Convert.ToInt32(value);
            }

            value = node.SelectSingleNode("Window").ReadAttribute("Y");
            if (!string.IsNullOrEmpty(value))
            {
                this.ViewForm.Top = Convert.ToInt32(value);
            }

            value = node.SelectSingleNode("Window").ReadAttribute("H");
            if (!string.IsNullOrEmpty(value))
            {
                this.ViewForm.Height = Convert.ToInt32(value);
            }

            value = node.SelectSingleNode("Window").ReadAttribute("W");
            if (!string.IsNullOrEmpty(value))
            {
                this.ViewForm.Width = Convert.ToInt32(value);
            }

            // The text is the enum name written by SaveWindow. Enum.Parse throws on any other
            // text.
            var windowStateNode = node.SelectSingleNode("WindowState");
            if (windowStateNode != null)
            {
                // window state...
                this.ViewForm.WindowState = (FormWindowState)Enum.Parse(typeof(FormWindowState), windowStateNode.InnerText);
            }

            // This removes everything between '<' and '>', across newlines, so "<b>Log</b> 1"
            // becomes "Log 1". NodeFormText must not be null here, because Regex.Replace throws on
            // null input.
            this.ViewForm.Text = Regex.Replace(this.NodeFormText, @"<(.|\n)*?>", string.Empty);
        }

        /// <summary>
        /// Close.
        /// </summary>
        public void Close()
        {
            if (this.ViewForm != null)
            {
                this.CleanUpView();
                // This is set before Close(), so it is already true while the form's closing
                // events run.
                this.ViewCodeClose = true;
                this.ViewForm.Close();
                this.ViewForm = null;
            }

            // Close clears Project, so members that use Project cannot be called afterwards.
            this.ProjectNode = null;
            this.Project = null;
        }

        /// <summary>
        /// Set item as deleted.
        /// </summary>
        public void Delete()
        {
            this.DeleteData();

            // ProjectFolder is expected to end with a separator, for example "Proj\" + "Files\" +
            // "a.lvd" gives "Proj\Files\a.lvd". With an empty ViewFile the path names the Files
            // folder itself. File.Exists is false for a folder, so nothing is deleted.
            if (File.Exists(this.Project.ProjectFolder + "Files\\" + this.ViewFile))
                File.Delete(this.Project.ProjectFolder + "Files\\" + this.ViewFile);

            var viewNode = this.Project.Conf.Data.SelectSingleNode("/LogViewStudio/Gui");
            if (viewNode != null)
            {
                var node = viewNode.SelectSingleNode(string.Format("View[@Guid='{0}']", this.ViewGuid.ToString()));
                if (node != null)
                {
                    // The settings file is written only when a View entry was actually removed.
                    viewNode.RemoveChild(node);
                    this.Project.Conf.SaveSettings();
                }
            }
            
            // Close runs last because it clears Project, which the steps above still need.
            this.Close();
        }

        /// <summary>
        /// Create Win-form
        /// </summary>
        /// <param name="node">
        /// The tree node.
        /// </param>
        /// <param name="loadDataFromDb">
        /// The load Data From DB.
        /// </param>
        /// <param name="showWindow">
        /// The show Window.
        /// </param>
        public abstract void CreateWindow(Node node, bool loadDataFromDb, bool showWindow);

        /// <summary>
        /// Run close code etc when main form close.
        /// </summary>
        /// <param name="run">
        /// The run.
        /// </param>
        public abstract void Active(bool run);

        /// <summary>
        /// Save file and settings.
        /// </summary>
        /// <param name="node">
        /// The node.
        /// </param>
        public abstract void SaveFileAndSettings(XmlNode node);

        /// <summary>
        /// Load file and settings.
        /// </summary>
        /// <param name="node">
        /// The node.
        /// </param>
        public abstract void LoadFileAndSettings(XmlNode node);

        /// <summary>
        /// Reset item data.
        /// </summary>
        public abstract void DeleteData();

        /// <summary>
        /// Run close code etc when item close.
        /// </summary>
        public abstract void CleanUpView();
    }
}
