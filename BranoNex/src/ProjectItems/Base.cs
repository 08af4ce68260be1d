/*
 * Keeps an AdvTree of project items in step with a MySQL project table and with the view entries
 * of an XML configuration. Each node carries a Root-derived tag, and recursive depth-first
 * searches find nodes by its ProjectId, ViewGuid or ViewForm. ProcessBase reads the table in
 * level, parent and order sequence. It creates missing nodes through CreateNode, moves nodes whose
 * stored position differs, and writes the tree order back through SaveTreeSort when a stored
 * position cannot be used. ProcessXml then adds view nodes from the configuration, and DeleteNode
 * either moves a node under the node with ProjectId 1 or removes it for good through
 * HardDeleteNode. GetSensorValues fills a Sensor list and GetSensorReconfig overrides fields in
 * that list.
 */
namespace BranoNex.ProjectItems
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml;

    using DevComponents.AdvTree;
    using DevComponents.DotNetBar;

    using Devart.Data.MySql;

    using global::BranoNex.Properties;

    using global::LvLogger;

    using global::SolsaFen.Database;

    using global::SolsaFen.Device;

    using Gurock.SmartInspect;

    public static class Base
    {
        /// <summary>
        /// Node types that have a row in the project table. GetTreeIdsForDatabase, CreateUpdates
        /// and HardDeleteNode use it to decide which nodes touch the database, so view types such
        /// as charts, tables, gauges and texts never cause project-table reads or writes.
        /// </summary>
        public static readonly NodeTypes[] DatabaseTypes =
            new NodeTypes[]
            {
                NodeTypes.Device,
                NodeTypes.DeviceMonitor,
                NodeTypes.Channel,
                NodeTypes.Garbage,
                NodeTypes.Folder,
                NodeTypes.RawDataset
            };

        /// <summary>
        /// Counts every node in the collection and all of its descendants. For example, two
        /// top-level nodes where the first has three children give 2 + 3 = 5, and an empty
        /// collection gives 0.
        /// </summary>
        public static int NodeCount(NodeCollection nodes)
        {
            var count = 0;
            foreach (Node node in nodes)
            {
                count++;
                if (node.Nodes.Count > 0)
                {
                    count += NodeCount(node.Nodes);
                }
            }

            return count;
        }

        /// <summary>
        /// Walks the whole subtree and appends the ProjectId of each database-type node to idList
        /// without clearing it first. Every visited node must carry a Root tag, because the tag's
        /// NodeType is read with no null check.
        /// </summary>
        public static void GetTreeIdsForDatabase(NodeCollection nodes, List<int> idList)
        {
            foreach (Node node in nodes)
            {
                var rootTag = (Root)node.Tag;
                if (DatabaseTypes.Contains(rootTag.NodeType))
                {
                    idList.Add(rootTag.ProjectId);
                }

                if (node.Nodes.Count > 0)
                {
                    GetTreeIdsForDatabase(node.Nodes, idList);
                }
            }
        }

        /// <summary>
        /// Depth-first search that tests each node before its children and returns the first node
        /// whose tag has projId. It returns null when nothing matches.
        /// </summary>
        public static Node GetNodeByProjectId(NodeCollection nodes, int projId)
        {
            Node innerNode = null;
            foreach (Node node in nodes)
            {
                if (((Root)node.Tag).ProjectId == projId)
                {
                    innerNode = node;
                    break;
                }

                // The recursive result overwrites innerNode. When it is null the loop simply goes
                // on with the next sibling; when it is set, the check below stops the search.
                if (node.Nodes.Count > 0)
                {
                    innerNode = GetNodeByProjectId(node.Nodes, projId);
                }

                if (innerNode != null)
                {
                    break;
                }
            }

            return innerNode;
        }

        /// <summary>
        /// Same depth-first search as GetNodeByProjectId, but it matches the tag's ViewGuid.
        /// ProcessXml uses it to tell which configured views already exist in the tree.
        /// </summary>
        public static Node GetNodeByViewGuid(NodeCollection nodes, Guid viewGuid)
        {
            Node innerNode = null;
            foreach (Node node in nodes)
            {
                if (((Root)node.Tag).ViewGuid == viewGuid)
                {
                    innerNode = node;
                    break;
                }

                if (node.Nodes.Count > 0)
                {
                    innerNode = GetNodeByViewGuid(node.Nodes, viewGuid);
                }

                if (innerNode != null)
                {
                    break;
                }
            }

            return innerNode;
        }

        /// <summary>
        /// Same depth-first search, matching the tag's ViewForm by reference, so it finds the node
        /// that owns a given open window.
        /// </summary>
        public static Node GetNodeByForm(NodeCollection nodes, Form frm)
        {
            Node innerNode = null;
            foreach (Node node in nodes)
            {
                if (((Root)node.Tag).ViewForm == frm)
                {
                    innerNode = node;
                    break;
                }

                if (node.Nodes.Count > 0)
                {
                    innerNode = GetNodeByForm(node.Nodes, frm);
                }

                if (innerNode != null)
                {
                    break;
                }
            }

            return innerNode;
        }

        /// <summary>
        /// Builds a detached node with text, icon, a fresh tag of the matching class and one extra
        /// cell. Device, ChartMoving, LiveGauge and LiveText host an unchecked CheckBoxItem in that
        /// cell, which other code reaches as Cells[1]. StaticText gets no tag. Any type without a
        /// case, including None, returns a bare Node with no text, tag or extra cell.
        /// </summary>
        public static Node CreateNode(NodeTypes types, string text)
        {
            var ret = new Node();
            var cell = new Cell();

            Logger.Database.LogVerbose("Create new Node {0} - Type : {1}", text, types);

            switch (types)
            {
                case NodeTypes.Garbage:
                    ret.Text = text;
                    ret.Image = Resources.ProjectItemTrash;
                    ret.Tag = new Garbage { NodeType = NodeTypes.Garbage };
                    ret.Cells.Add(cell);
                    // Garbage, Device, DeviceMonitor and Channel nodes start expanded. Folder,
                    // RawDataset and all view types start collapsed.
                    ret.Expand();
                    break;

                // Device is the only database type that hosts a start/stop check box in its extra
                // cell.
                case NodeTypes.Device:
                    ret.Text = text;
                    ret.Tag = new Device { NodeType = NodeTypes.Device };
                    cell.HostedItem = new CheckBoxItem();
                    ((CheckBoxItem)cell.HostedItem).Checked = false;
                    cell.HostedItem.Enabled = true;
                    cell.HostedItem.Text = string.Empty;
                    cell.HostedItem.Tooltip = "Start or Stop the Device";
                    ret.Cells.Add(cell);
                    ret.Expand();
                    break;

                case NodeTypes.DeviceMonitor:
                    ret.Text = text;
                    ret.Image = Resources.DeviceMonitor;
                    ret.Tag = new DeviceMonitor { NodeType = NodeTypes.DeviceMonitor };
                    ret.Cells.Add(cell);
                    ret.Expand();
                    break;

                case NodeTypes.Channel:
                    ret.Text = text;
                    ret.Image = Resources.ProjectItemChannel;
                    ret.Tag = new Channel { NodeType = NodeTypes.Channel };
                    ret.Cells.Add(cell);
                    ret.Expand();
                    break;

                case NodeTypes.Folder:
                    ret.Text = text;
                    ret.Image = Resources.ProjectItemFolder;
                    ret.Tag = new Folder { NodeType = NodeTypes.Folder };
                    ret.Cells.Add(cell);
                    break;

                case NodeTypes.RawDataset:
                    ret.Text = text;
                    ret.Image = Resources.ProjectItemDataset;
                    ret.Tag = new RawDataset { NodeType = NodeTypes.RawDataset };
                    ret.Cells.Add(cell);
                    break;

                case NodeTypes.ChartStartStop:
                    ret.Text = text;
                    ret.Image = Resources.ProjectItemStaticChart;
                    // View types set ViewItem to true. Together with their absence from
                    // DatabaseTypes, this keeps them out of the project table.
                    ret.Tag = new PiChart { NodeType = NodeTypes.ChartStartStop, ViewItem = true };
                    ret.Cells.Add(cell);
                    break;

                case NodeTypes.ChartMoving:
                    ret.Text = text;
                    ret.Tag = new PiChart { NodeType = NodeTypes.ChartMoving, ViewItem = true };
                    ret.Image = Resources.ProjectItemLiveChart;
                    cell.HostedItem = new CheckBoxItem();
                    ((CheckBoxItem)cell.HostedItem).Checked = false;
                    cell.HostedItem.Enabled = true;
                    cell.HostedItem.Text = string.Empty;
                    cell.HostedItem.Tooltip = "Start or Stop the Live Chart";
                    ret.Cells.Add(cell);
                    break;

                case NodeTypes.StaticTable:
                    ret.Text = text;
                    ret.Tag = new StaticTable { NodeType = NodeTypes.StaticTable, ViewItem = true };
                    ret.Image = Resources.ProjectItemStaticTable;
                    ret.Cells.Add(cell);
                    break;

                case NodeTypes.StaticText:
                    ret.Text = text;
                    ret.Image = Resources.ProjectItemStaticText;
                    ret.Cells.Add(cell);
                    break;

                case NodeTypes.StaticGps:
                    ret.Text = text;
                    ret.Tag = new StaticGps { NodeType = NodeTypes.StaticGps, ViewItem = true };
                    ret.Image = Resources.ProjectItemStaticGps;
                    ret.Cells.Add(cell);
                    break;

                case NodeTypes.LiveGauge:
                    ret.Text = text;
                    ret.Tag = new LiveGauge { NodeType = NodeTypes.LiveGauge, ViewItem = true };
                    ret.Image = Resources.ProjectItemLiveGauge;
                    cell.HostedItem = new CheckBoxItem();
                    ((CheckBoxItem)cell.HostedItem).Checked = false;
                    cell.HostedItem.Enabled = true;
                    cell.HostedItem.Text = string.Empty;
                    cell.HostedItem.Tooltip = "Start or Stop the Live Gauge";
                    ret.Cells.Add(cell);
                    break;

                case NodeTypes.LiveText:
                    ret.Text = text;
                    ret.Tag = new LiveText { NodeType = NodeTypes.LiveText, ViewItem = true };
                    ret.Image = Resources.ProjectItemLiveText;
                    cell.HostedItem = new CheckBoxItem();
                    ((CheckBoxItem)cell.HostedItem).Checked = false;
                    cell.HostedItem.Enabled = true;
                    cell.HostedItem.Text = string.Empty;
                    cell.HostedItem.Tooltip = "Start or Stop the Live Text";
                    ret.Cells.Add(cell);
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Holding proj.DatasetUpdateLock keeps this sync from running at the same time as other
        /// code that takes the same lock. dbIds starts with every database-backed id already in the
        /// tree. Each id found in the table is removed from it, so whatever is left at the end has
        /// no row, and those ids are only logged.
        /// </summary>
        public static void ProcessBase(string connectionString, AdvTree projTree, Project proj)
        {
            lock (proj.DatasetUpdateLock)
            {
                var dbIds = new List<int>();
                GetTreeIdsForDatabase(projTree.Nodes, dbIds);

                var con = new MySqlConnection(connectionString);
                var cmd = con.CreateCommand();
                // The ordering puts lower levels first, so a row's parent is already in the tree
                // when the row is read. It also groups siblings by parent in their stored order.
                // string.Format has no arguments here and returns the text unchanged.
                cmd.CommandText =
                    string.Format(
                        "SELECT * FROM project pb LEFT JOIN device_settings se ON (se.SettingID = pb.DeviceSetting) ORDER BY Treelevel, Treeparent, TreeOrder;");

                con.Open();

                MySqlDataReader rdr = cmd.ExecuteReader();

                while (rdr.Read())
                {
                    // A lookup miss means the row is new to the tree; a hit means the existing
                    // node may need to move or be refreshed.
                    Node node = GetNodeByProjectId(projTree.Nodes, rdr.GetInt32("ID"));
                    if (node == null)
                    {
                        NodeTypes nodeType = NodeTypes.None;
                        // Maps the stored integer type to NodeTypes. Any value outside 0 to 5
                        // leaves None.
                        switch (rdr.GetInt32("Type"))
                        {
                            case 0:
                                nodeType = NodeTypes.Device;
                                break;

                            case 1:
                                nodeType = NodeTypes.Channel;
                                break;

                            case 2:
                                nodeType = NodeTypes.Folder;
                                break;

                            case 3:
                                nodeType = NodeTypes.RawDataset;
                                break;

                            case 4:
                                nodeType = NodeTypes.Garbage;
                                break;

                            case 5:
                                nodeType = NodeTypes.DeviceMonitor;
                                break;
                        }

                        // Copies the row into the new tag. The IsDBNull ordinals must match the
                        // column positions of SELECT * over project followed by device_settings,
                        // so adding or reordering columns in either table shifts them. Null values
                        // become -1, null, empty text or false, depending on the field.
                        Node rootNode = CreateNode(nodeType, rdr.GetString("Text"));

                        ((Root)rootNode.Tag).Project = proj;
                        ((Root)rootNode.Tag).ProjectId = rdr.GetInt32("ID");
                        ((Root)rootNode.Tag).CreateDate = rdr.GetDateTime("CreateDate");
                        ((Root)rootNode.Tag).NodeType = nodeType;
                        ((Root)rootNode.Tag).NodeFormText = rdr.GetString("Text");
                        ((Root)rootNode.Tag).Description = rdr.IsDBNull(4) ? null : rdr.GetString("Description");
                        ((Root)rootNode.Tag).OriginalParent = rdr.IsDBNull(8) ? -1 : rdr.GetInt32("OriginalParent");
                        ((Root)rootNode.Tag).DeviceId = rdr.IsDBNull(9) ? -1 : rdr.GetInt32("DeviceId");
                        ((Root)rootNode.Tag).CloneId = rdr.IsDBNull(10) ? -1 : rdr.GetInt32("CloneId");
                        ((Root)rootNode.Tag).Channel = rdr.IsDBNull(11) ? -1 : rdr.GetInt32("Channel");
                        ((Root)rootNode.Tag).DataTableName = rdr.IsDBNull(13)
                                                                 ? string.Empty
                                                                 : rdr.GetString("DataTableName");
                        ((Root)rootNode.Tag).DataStartId = rdr.IsDBNull(14) ? -1 : rdr.GetInt32("DatasetStartID");
                        ((Root)rootNode.Tag).DataEndId = rdr.IsDBNull(15) ? -1 : rdr.GetInt32("DatasetEndID");
                        ((Root)rootNode.Tag).SettingId = rdr.IsDBNull(16) ? -1 : rdr.GetInt32("SettingID");
                        ((Root)rootNode.Tag).Host = rdr.IsDBNull(18) ? null : rdr.GetString("Host");
                        ((Root)rootNode.Tag).SourceClass = rdr.IsDBNull(19) ? null : rdr.GetString("SourceClass");
                        ((Root)rootNode.Tag).SourceSettingValue = rdr.IsDBNull(20) ? null : rdr.GetString("Value");
                        ((Root)rootNode.Tag).SourceInterval = rdr.IsDBNull(21) ? -1 : rdr.GetInt32("Interval");
                        ((Root)rootNode.Tag).SourceActive = rdr.IsDBNull(22) ? false : rdr.GetBoolean("Active");
                        ((Root)rootNode.Tag).SourceAutoStart = rdr.IsDBNull(24) ? false : rdr.GetBoolean("AutoStart");

                        // Level 0 rows go to the top of the tree. Deeper rows are looked up by
                        // TreeParent, which the ordering has already added, and are appended so
                        // siblings keep the read order.
                        if (rdr.GetInt32("Treelevel") == 0)
                        {
                            // add new project inside the tree
                            projTree.Nodes.Add(rootNode);
                        }
                        else
                        {
                            Node parent = GetNodeByProjectId(projTree.Nodes, rdr.GetInt32("TreeParent"));
                            parent.Nodes.Add(rootNode);
                            parent.Expand();
                        }

                        // The device object is created only after the node is attached, so it sees
                        // its final place in the tree.
                        if (nodeType == NodeTypes.Device)
                        {
                            ((Device)rootNode.Tag).CreateDevice(rootNode);
                        }

                        // A monitor takes the working device from its parent's tag, so a
                        // DeviceMonitor row's TreeParent must be a Device node.
                        if (nodeType == NodeTypes.DeviceMonitor)
                        {
                            ((DeviceMonitor)rootNode.Tag).Device = ((Device)rootNode.Parent.Tag).DeviceWork;
                        }
                    }
                    else
                    {
                        // Existing Node
                        var rootTag = (Root)node.Tag;
                        // Marks this id as still present in the table, so it will not be reported
                        // as deleted.
                        dbIds.Remove(rdr.GetInt32("ID"));

                        // Parent / Index has changed > Move Node
                        var level = node.Level;
                        // Level, index and parent id describe the node's current position in the
                        // same terms the table uses. Top-level nodes have parent id 0, matching
                        // TreeParent 0.
                        var index = node.Index;
                        Root parentRoot = null;
                        if (node.Parent != null)
                        {
                            parentRoot = ((Root)node.Parent.Tag);
                        }

                        int parentId = parentRoot != null ? parentRoot.ProjectId : 0;
                        if (level != rdr.GetInt32("TreeLevel")
                            || index != rdr.GetInt32("TreeOrder")
                            || parentId != rdr.GetInt32("TreeParent"))
                        {
                            Logger.Gui.LogDebug("Move node to new Position - ID:{0}", rootTag.ProjectId);

                            // Detaches the node from whichever collection holds it before it is
                            // reinserted.
                            if (parentId == 0) projTree.Nodes.Remove(node);
                            else
                            {
                                if (node.Parent != null) node.Parent.Nodes.Remove(node);
                            }

                            // At the top level the stored TreeOrder is used directly as the insert
                            // index, with no clamping.
                            if (rdr.GetInt32("TreeParent") == 0)
                            {
                                projTree.Nodes.Insert(
                                    rdr.GetInt32("TreeOrder"), node);
                            }
                            else
                            {
                                // Under a parent, the stored order is clamped to the children now
                                // present. For example, a parent with 2 children and TreeOrder 5
                                // gives placement 2. An empty parent with TreeOrder 3 gives
                                // placement 0. Both cases flag a problem.
                                var parentNode = GetNodeByProjectId(projTree.Nodes, rdr.GetInt32("TreeParent"));

                                var nodeCount = 0;
                                if (parentNode.HasChildNodes)
                                {
                                    nodeCount = parentNode.Nodes.Count;
                                }

                                var placement = 0;
                                var placementIndex = rdr.GetInt32("TreeOrder");
                                var logProblemExists = false;
                                if (nodeCount == 0)
                                {
                                    // use Placement 0
                                    if (placement != placementIndex)
                                    {
                                        // Order has changed to a non zero
                                        logProblemExists = true;
                                    }
                                }
                                else
                                {
                                    placement = placementIndex;
                                    if (placementIndex > nodeCount)
                                    {
                                        // Use nodeCount as maximum Placement
                                        placement = nodeCount;
                                        logProblemExists = true;
                                    }
                                }

                                parentNode.Nodes.Insert(placement, node);
                                // When the stored order could not be honoured, the tree's own
                                // order is written back and the break leaves the read loop. Rows
                                // not yet read keep their ids in dbIds, which is why the warning
                                // tells the reader to ignore the delete logs that follow.
                                if (logProblemExists)
                                {
                                    Logger.Gui.LogWarning("Problem in Tree Sorting - Ignore Delete Logs");
                                    SaveTreeSort(connectionString, projTree);
                                    break;
                                }
                            }
                        }

                        // For datasets, only the start and end ids are refreshed from an existing
                        // row. A null value becomes -1.
                        if (((Root)node.Tag).NodeType == NodeTypes.RawDataset)
                        {
                            int startId = rdr.IsDBNull(14) ? -1 : rdr.GetInt32("DatasetStartID");
                            int endId = rdr.IsDBNull(15) ? -1 : rdr.GetInt32("DatasetEndID");
                            if (rootTag.DataStartId != startId || rootTag.DataEndId != endId)
                            {
                                Logger.Gui.LogDebug("Update Start/End for ID:{0}", rootTag.ProjectId);
                                rootTag.DataStartId = startId;
                                rootTag.DataEndId = endId;
                            }
                        }

                        // Type 0 is a device. When its settings name a host other than this
                        // machine, the check box is disabled: host is non-null in this branch, so
                        // the expression gives false. The node is then handed to
                        // DeviceHelper.AddSourceToNode with that host.
                        if (rdr.GetInt32("Type") == 0)
                        {
                            var host = rdr.IsDBNull(18) ? null : rdr.GetString("Host");
                            if ((host != null) && (host != Environment.MachineName))
                            {
                                node.Cells[1].HostedItem.Enabled = host == null;
                                DeviceHelper.AddSourceToNode(((Device)node.Tag).Project.ConnectionString, ((Device)node.Tag).DeviceWork, node, host);
                            }
                        }
                    }
                }

                rdr.Close();
                con.Close();

                // Leftover ids are only logged; no node is removed from the tree here.
                if (dbIds.Count > 0)
                {
                    Logger.Gui.LogWarning("Delete Items");
                    foreach (var id in dbIds)
                    {
                        Logger.Gui.LogWarning("ID : {0}", id);
                    }
                }
            }
        }

        /// <summary>
        /// Loads view nodes from /LogViewStudio/Gui/View in proj.Conf.Data. Views already in the
        /// tree, matched by ViewGuid, are skipped, so calling this again adds nothing twice. Each
        /// new view is linked to an existing node by its ProjectId, or created and appended last
        /// under its ParentId. Its tag is then filled and loaded. The window listed as ActiveWindow
        /// is brought to the front after all views are loaded.
        /// </summary>
        public static void ProcessXml(AdvTree projTree, Project proj)
        {
            Logger.Database.LogVerbose("Load Items from XML");

            // Select Active Window
            Guid activeWindow = Guid.Empty;
            Form activeForm = null;
            XmlNode xn = proj.Conf.Data.SelectSingleNode("/LogViewStudio/Gui/ActiveWindow");
            if (xn != null)
            {
                // Guid.Parse throws on malformed text, and nothing here catches it, so the
                // exception reaches the caller.
                activeWindow = Guid.Parse(xn.InnerText);
            }

            XmlNode xnGui = proj.Conf.Data.SelectSingleNode("/LogViewStudio/Gui");
            if (xnGui != null)
            {
                XmlNodeList xnlGui = xnGui.SelectNodes("View");
                if (xnlGui != null)
                {
                    foreach (XmlNode xnView in xnlGui)
                    {
                        var guid = Guid.Empty;
                        var type = NodeTypes.None;
                        if (xnView.Attributes != null)
                        {
                            // When attributes exist, both Guid and Type must be present. A missing
                            // one makes .Value throw. Type must be a NodeTypes member name, which
                            // Enum.Parse matches case-sensitively.
                            guid = Guid.Parse(xnView.Attributes["Guid"].Value);
                            type = (NodeTypes)Enum.Parse(typeof(NodeTypes), xnView.Attributes["Type"].Value);
                        }

                        var text = string.Empty;
                        var xnItem = xnView.SelectSingleNode("Text");
                        if (xnItem != null)
                        {
                            text = xnItem.InnerText;
                        }

                        // Zero means the view sits at the top level and has no project row of its
                        // own.
                        var viewParentId = 0;
                        var viewProjectId = 0;

                        xnItem = xnView.SelectSingleNode("Project");
                        if (xnItem != null && xnItem.Attributes != null)
                        {
                            viewParentId = Convert.ToInt32(xnItem.Attributes["ParentId"].Value);
                            if (xnItem.Attributes["ProjectId"] != null)
                            {
                                viewProjectId = Convert.ToInt32(xnItem.Attributes["ProjectId"].Value);
                            }
                        }

                        // Only views that are not yet in the tree get a node and a Load call.
                        if (GetNodeByViewGuid(projTree.Nodes, guid) == null)
                        {
                            // Create View Item in Tree
                            Node node = null;

                            // Try to find the view node by its ProjectId
                            if (viewProjectId != 0)
                            {
                                node = GetNodeByProjectId(projTree.Nodes, viewProjectId);
                            }

                            // With no node found by ProjectId, the view gets a new node from
                            // CreateNode.
                            if (node == null)
                            {
                                // Create the view node
                                node = CreateNode(type, text);
                                if (viewParentId == 0)
                                {
                                    projTree.Nodes.Add(node);
                                }
                                else
                                {
                                    // The parent with viewParentId must already be in the tree, so
                                    // ProcessBase is expected to run first. Inserting at Count
                                    // appends the view as the last child.
                                    Node parentNode = GetNodeByProjectId(projTree.Nodes, viewParentId);

                                    // last node
                                    parentNode.Nodes.Insert(parentNode.Nodes.Count, node);
                                }
                            }

                            ((Root)node.Tag).Project = proj;
                            ((Root)node.Tag).NodeType = type;
                            ((Root)node.Tag).ViewGuid = guid;
                            ((Root)node.Tag).TreeParentId = viewParentId;

                            ((Root)node.Tag).Load(node, false);

                            // Remembers the form of the view whose guid matches ActiveWindow,
                            // after Load has run for that view.
                            if (guid == activeWindow)
                            {
                                activeForm = ((Root)node.Tag).ViewForm;
                            }
                        }
                    }
                }

                // The window is brought to the front only once, after every view has been created.
                if (activeForm != null)
                {
                    // Bring Window to front
                    activeForm.BringToFront();
                }
            }
        }

        /// <summary>
        /// Post-order walk that emits one UPDATE per database-type node, holding its level,
        /// zero-based index among all siblings (view nodes included) and parent ProjectId, or 0 at
        /// the top. For example, node 7 as the third child of node 3 at level 1 gives Treelevel=1,
        /// TreeOrder='2', TreeParent='3' for Id 7.
        /// </summary>
        private static void CreateUpdates(NodeCollection nodes, List<string> updateliste)
        {
            foreach (Node node in nodes)
            {
                if (node.HasChildNodes)
                {
                    CreateUpdates(node.Nodes, updateliste);
                }

                var rootTag = (Root)node.Tag;
                if (DatabaseTypes.Contains(rootTag.NodeType))
                {
                    updateliste.Add(
                        string.Format(
                            "UPDATE project Set Treelevel={1}, TreeOrder='{2}', TreeParent='{3}' WHERE Id = {0};",
                            rootTag.ProjectId,
                            node.Level,
                            node.Index,
                            node.Parent != null
                                ? ((Root)node.Parent.Tag).ProjectId.ToString(System.Globalization.CultureInfo.InvariantCulture)
                                : "0"));
                }
            }
        }

        /// <summary>
        /// Runs every statement from CreateUpdates in one transaction. If a statement throws,
        /// Commit is never reached and the exception goes to the caller.
        /// </summary>
        public static void SaveTreeSort(string connectionString, AdvTree projTree)
        {
            Logger.Database.LogVerbose("Update Tree Sorting");

            var updateliste = new List<string>();
            CreateUpdates(projTree.Nodes, updateliste);

            var mdConnection = new MySqlConnection(connectionString);
            mdConnection.Open();
            var mdCmd = new MySqlCommand { Connection = mdConnection };
            MySqlTransaction mdTrans = mdConnection.BeginTransaction();
            mdCmd.Transaction = mdTrans;
            foreach (string dbCmd in updateliste)
            {
                mdCmd.CommandText = dbCmd;
                mdCmd.ExecuteNonQuery();
            }

            mdTrans.Commit();
            mdConnection.Close();
        }

        /// <summary>
        /// Channel and Garbage nodes are refused. For any other node, the walk to the root shows
        /// whether it lies under a top-level Garbage node; deleting there is permanent.
        /// DeviceMonitor nodes are always deleted permanently and without a confirmation prompt.
        /// Otherwise, unless deleteComplete is set, the node is moved to the end of the node with
        /// ProjectId 1. Both paths finish by saving the tree order.
        /// </summary>
        public static void DeleteNode(string connectionString, AdvTree tree, Node node, bool deleteComplete)
        {
            if (node != null)
            {
                var rootTag = (Root)node.Tag;

                if ((rootTag.NodeType == NodeTypes.Channel) || (rootTag.NodeType == NodeTypes.Garbage))
                {
                    MessageBox.Show("You can not delete a Channel or the Garbage folder!");
                }
                else
                {
                    Node rootNode = node;
                    while (rootNode.Parent != null)
                    {
                        rootNode = rootNode.Parent;
                    }

                    var containsGarbage = ((Root)rootNode.Tag).NodeType == NodeTypes.Garbage;
                    var isDeviceMonitor = ((Root)node.Tag).NodeType == NodeTypes.DeviceMonitor;

                    // Check Active Device
                    var isFree = true;
                    // Devices and datasets are checked against their stored state first; a device
                    // whose settings row is active, or a dataset whose end id (ordinal 15) is still
                    // null, counts as active and is not deleted.
                    if (rootTag.NodeType == NodeTypes.Device || rootTag.NodeType == NodeTypes.RawDataset)
                    {
                        var con = new MySqlConnection(connectionString);
                        var cmd = con.CreateCommand();
                        cmd.CommandText = string.Format("Select * from project where Id = {0};", rootTag.ProjectId);
                        con.Open();
                        MySqlDataReader rdr = cmd.ExecuteReader();
                        rdr.Read();

                        if (rootTag.NodeType == NodeTypes.Device)
                        {
                            isFree = !DbSettings.ReadActive(connectionString, rootTag.ProjectId);
                        }

                        if (rootTag.NodeType == NodeTypes.RawDataset)
                        {
                            isFree = !rdr.IsDBNull(15);
                        }

                        rdr.Close();
                        con.Close();
                    }

                    if (isFree == false)
                    {
                        MessageBox.Show("Active Element detected. Can not delete!");
                    }
                    else
                    {
                        // A permanent delete happens when the caller asks for it, when the node is
                        // already under Garbage, or when the node is a monitor. Only the first two
                        // cases ask the user to confirm.
                        if (deleteComplete || containsGarbage || isDeviceMonitor)
                        {
                            if (!isDeviceMonitor)
                            {
                                var result = MessageBox.Show(
                                    "You will delete the selection with all subitems permanently.\r\n\r\nAre you sure?",
                                    "Permanent Delete",
                                    MessageBoxButtons.OKCancel,
                                    MessageBoxIcon.Exclamation,
                                    MessageBoxDefaultButton.Button1);
                                if (result == DialogResult.Cancel)
                                {
                                    return;
                                }
                            }

                            Logger.Project.LogVerbose("Hard Delete Item with ID : " + rootTag.ProjectId);

                            // Recursive Delete XP Object
                            HardDeleteNode(connectionString, node);
                        }
                        else
                        {
                            Logger.Project.LogVerbose("Soft Delete Item with ID : " + rootTag.ProjectId);
                            
                            // Detaches the node from the top level or from its parent before it is
                            // moved.
                            var parentId = node.Parent == null ? 0 : ((Root)node.Parent.Tag).ProjectId;
                            if (parentId == 0) tree.Nodes.Remove(node);
                            else
                            {
                                if (node.Parent != null) node.Parent.Nodes.Remove(node);
                            }

                            // The node with ProjectId 1 must exist. The moved node and its subtree
                            // become its last child.
                            Node globalNode = GetNodeByProjectId(tree.Nodes, 1);
                            globalNode.Nodes.Insert(globalNode.Nodes.Count, node);
                        }

                        // Writes the new positions after either path. Nodes removed by a hard
                        // delete no longer produce updates.
                        SaveTreeSort(connectionString, tree);

                    }
                }
            }
        }

        /// <summary>
        /// Deletes children from last to first, so each removal leaves the indices of the children
        /// not yet visited unchanged. With 3 children it visits indices 2, 1 and then 0. Each tag
        /// is marked ViewDelete and deleted before its row is removed. Database errors are logged
        /// and swallowed, so the node still leaves the tree.
        /// </summary>
        public static void HardDeleteNode(string connectionString, Node node)
        {
            int count = node.Nodes.Count;

            if (count > 0)
            {
                for (int i = count; i >= 1; i--)
                {
                    HardDeleteNode(connectionString, node.Nodes[i - 1]);
                }
            }

            var rootTag = (Root)node.Tag;
            rootTag.ViewDelete = true;
            rootTag.Delete();

            if (DatabaseTypes.Contains(rootTag.NodeType))
            {
                try
                {
                    string query = string.Format("Delete from project Where Id = {0};", ((Root)node.Tag).ProjectId);
                    Logger.Database.LogWarning("DelData : " + query);
                    var con = new MySqlConnection(connectionString);
                    MySqlCommand cmd = con.CreateCommand();
                    cmd.CommandText = string.Format(query);
                    con.Open();
                    cmd.ExecuteNonQuery();
                    con.Close();
                }
                catch (Exception ex)
                {
                    Logger.Database.LogError(ex.Message);
                }
            }

            node.Tag = null;
            node.Remove(eTreeAction.Collapse);
        }

        /// <summary>
        /// Clears valueInfos first, then adds one Sensor per visible row of the device channel in
        /// sensors.Order. Errors are logged, not thrown, so after a failure the list holds only the
        /// rows read before it. Type.GetType gives null for a type name it cannot resolve.
        /// </summary>
        public static void GetSensorValues(
            string connectionString,
            int deviceId,
            int deviceChannel,
            List<Sensor> valueInfos)
        {
            MySqlConnection dbCon = null;
            MySqlDataReader rdr = null;

            valueInfos.Clear();

            try
            {
                dbCon = new MySqlConnection(connectionString);
                dbCon.Open();

                string query = string.Format(
                    "SELECT * FROM sensors WHERE DeviceID = {0} AND Channel = {1} AND Visible > 0 ORDER BY sensors.Order ASC;",
                    deviceId,
                    deviceChannel);

                var dbCmd = new MySqlCommand(query, dbCon);
                rdr = dbCmd.ExecuteReader();

                while (rdr.Read())
                {
                    var newValueInfo = new Sensor
                                           {
                                               Id = rdr.GetInt32("Id"),
                                               Title = rdr.GetString("Title"),
                                               TitleNew = rdr.GetString("NewTitle"),
                                               Guid = rdr.GetGuid("Guid"),
                                               ValueType = Type.GetType(rdr.GetString("Type")),
                                               ValueUnitName = rdr.GetString("UnitName"),
                                               ValueUnit = rdr.GetString("Unit"),
                                               ValueSymbol = rdr.GetString("Symbol"),
                                               DefaultWidth = rdr.GetInt32("LineWidth")
                                           };

                    // Null or empty text leaves TypeBase at its default. The same rule applies to
                    // TypeDetail below.
                    if (rdr.IsDBNull(7) == false) // TypeBase
                    {
                        if (string.IsNullOrEmpty(rdr.GetString(7)) == false)
                        {
                            newValueInfo.TypeBase = (SensorTypesBase)Enum.Parse(typeof(SensorTypesBase), rdr.GetString(7));
                        }
                    }

                    if (rdr.IsDBNull(8) == false) // TypeDetail
                    {
                        if (string.IsNullOrEmpty(rdr.GetString(8)) == false)
                        {
                            newValueInfo.TypeDetail = (SensorTypesDetail)Enum.Parse(
                                typeof(SensorTypesDetail),
                                rdr.GetString(8));
                        }
                    }

                    // ColorTranslator.FromHtml accepts forms such as "#FF0000" or a known color
                    // name.
                    if (rdr.IsDBNull(14) == false) // ColorArgb
                    {
                        newValueInfo.DefaultColor = ColorTranslator.FromHtml(rdr.GetString("ColorArgb"));
                    }

                    if (rdr.IsDBNull(16) == false) // OneAxisName
                    {
                        newValueInfo.OneAxisName = rdr.GetString("OneAxisName");
                    }

                    if (rdr.IsDBNull(17) == false) // OneAxisNameNew
                    {
                        newValueInfo.OneAxisNameNew = rdr.GetString("OneAxisNewName");
                    }

                    if (rdr.IsDBNull(18) == false) // OneAxisGroup
                    {
                        newValueInfo.OneAxisGroup = rdr.GetInt32("OneAxisGroup");
                    }

                    valueInfos.Add(newValueInfo);
                }
            }
            catch (MySqlException mex)
            {
                Logger.View.LogError(string.Format("MySQL Error: {0}", mex));
            }
            catch (Exception ex)
            {
                Logger.View.LogError(string.Format("Error: {0}", ex));
            }
            finally
            {
                if (rdr != null)
                {
                    rdr.Close();
                }

                if (dbCon != null)
                {
                    dbCon.Close();
                }
            }
        }

        /// <summary>
        /// Overrides fields of sensors already in sensorValues, such as a list filled by
        /// GetSensorValues, with rows from sensor_reconfig. The RenameId comes from the
        /// sensorreconfig column of row dataId in dataTable. Sensors without an override row, and
        /// override rows for sensors not in the list, are left alone. Errors are logged and any
        /// changes already made stay.
        /// </summary>
        public static void GetSensorReconfig(
            string connectionString,
            string dataTable,
            int dataId,
            List<Sensor> sensorValues)
        {
            MySqlConnection dbCon = null;
            MySqlDataReader rdr = null;

            try
            {
                dbCon = new MySqlConnection(connectionString);
                dbCon.Open();

                string query = string.Format("select sensorreconfig from {0} where ID = {1};", dataTable, dataId);
                var dbCmd = new MySqlCommand(query, dbCon);
                rdr = dbCmd.ExecuteReader();
                rdr.Read();

                // HasRows is false when dataTable has no row with that ID. With no row, or a null
                // sensorreconfig value, the list is not touched.
                if (rdr.HasRows && rdr.IsDBNull(0) == false)
                {
                    var renameId = rdr.GetInt32(0);
                    // The first reader is closed before a second command runs on the same
                    // connection.
                    rdr.Close();

                    query = string.Format("select * from sensor_reconfig where RenameId = {0};", renameId);
                    dbCmd = new MySqlCommand(query, dbCon);
                    rdr = dbCmd.ExecuteReader();

                    while (rdr.Read())
                    {
                        var id = rdr.GetInt32("SensorId");

                        // Linear search for the list position of the sensor. For example, with ids
                        // [4, 9, 12], SensorId 9 gives cnt 1.
                        var cnt = -1;
                        var found = false;
                        foreach (Sensor valueInfo in sensorValues)
                        {
                            cnt++;
                            if (valueInfo.Id == id)
                            {
                                found = true;
                                break;
                            }
                        }

                        if (found && cnt > -1)
                        {
                            Logger.View.LogVerbose("Reconfigure Sensor with ID : {0}", id);

                            // Ordinals 4 to 12 follow the sensor_reconfig column order. A null
                            // column keeps the value already in the Sensor.
                            if (rdr.IsDBNull(4) == false)
                            {
                                sensorValues[cnt].TitleNew = rdr.GetString("Title");
                            }

                            if (rdr.IsDBNull(5) == false)
                            {
                                sensorValues[cnt].TypeBase = (SensorTypesBase)Enum.Parse(
                                    typeof(SensorTypesBase),
                                    rdr.GetString("TypeBase"));
                            }

                            if (rdr.IsDBNull(6) == false)
                            {
                                sensorValues[cnt].TypeDetail = (SensorTypesDetail)Enum.Parse(
                                    typeof(SensorTypesDetail),
                                    rdr.GetString("TypeDetail"));
                            }

                            if (rdr.IsDBNull(7) == false)
                            {
                                sensorValues[cnt].ValueUnitName = rdr.GetString("UnitName");
                            }

                            if (rdr.IsDBNull(8) == false)
                            {
                                sensorValues[cnt].ValueUnit = rdr.GetString("Unit");
                            }

                            if (rdr.IsDBNull(9) == false)
                            {
                                sensorValues[cnt].ValueSymbol = rdr.GetString("Symbol");
                            }

                            if (rdr.IsDBNull(10) == false)
                            {
                                sensorValues[cnt].Factor = rdr.GetDouble("Factor");
                            }

                            if (rdr.IsDBNull(11) == false)
                            {
                                sensorValues[cnt].OffsetValue = rdr.GetDouble("OffsetValue");
                            }

                            if (rdr.IsDBNull(12) == false)
                            {
                                sensorValues[cnt].OffsetSum = rdr.GetDouble("OffsetSum");
                            }
                        }
                    }
                }
            }
            catch (MySqlException mex)
            {
                Logger.View.LogError(string.Format("MySQL Error: {0}", mex));
            }
            catch (Exception ex)
            {
                Logger.View.LogError(string.Format("Error: {0}", ex));
            }
            finally
            {
                if (rdr != null)
                {
                    rdr.Close();
                }

                if (dbCon != null)
                {
                    dbCon.Close();
                }
            }
        }
    }
}
