/*
 * Ties a chart node in the project tree to a ViewRawChart window and saves or restores that chart
 * between sessions. CreateWindow must run first: it stores the node and builds the view that
 * Active, SaveFileAndSettings, LoadFileAndSettings and CleanUpView cast and use. For moving
 * charts, the checkbox hosted in the node's second cell is wired to the view and enabled when the
 * window is shown, then unwired and disabled in CleanUpView. Saving writes the chart template with
 * its data to a .ten file under the project's Files folder and records the file name, axis view
 * type and per-series axis indices as XML; loading reads them back.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Xml;
using System.IO;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using BranoNex.Views;
using SolsaFen.Device;
using SolsaFen.Xml;
using LvLogger;

namespace BranoNex.ProjectItems
{
    public class PiChart : Root
    {
        /// <summary>
        /// Runs on the finalizer thread during garbage collection, so the log shows when the item
        /// was collected, not when its window closed.
        /// </summary>
        ~PiChart()
        {
            Logger.Project.LogVerbose("Destructor PI Chart - ID : {0} - Type : {1}"
                , ProjectId, Enum.GetName(typeof(NodeTypes), NodeType));
        }

        public override void CreateWindow(Node node, bool loadDataFromDb, bool showWindow)
        {
            ProjectNode = node;
            // The first open form becomes the MDI parent, and the caption drops anything between
            // angle brackets, so node text "<b>Speed</b>" becomes "Speed".
            ViewForm = new ViewRawChart(this, loadDataFromDb)
                           {
                               MdiParent = Application.OpenForms[0],
                               StartPosition = FormStartPosition.Manual,
                               CaptionText = Regex.Replace(node.Text, "<(.|\n)*?>", string.Empty)
                           };
            ViewForm.FormClosing += (ViewForm as ViewRawChart).DoFormClosing;

            // Only ChartMoving needs extra wiring; the other listed types do nothing, and any
            // other NodeType throws, so a new chart type must be added here.
            switch (NodeType)
            {
                case NodeTypes.ChartStartStop:
                    break;
                case NodeTypes.ChartMoving:
                    ((CheckBoxItem)node.Cells[1].HostedItem).CheckedChanged +=
                        ((ViewRawChart)ViewForm).OnCheckedChanged;
                    break;
                case NodeTypes.ChartCompare:
                    break;
                case NodeTypes.ChartQuery:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            if (showWindow)
            {
                if (NodeType == NodeTypes.ChartMoving)
                {
                    // The handler is detached while the box is checked in code, so setting
                    // CheckState does not call OnCheckedChanged, and is then attached again to
                    // react to user clicks.
                    node.Cells[1].HostedItem.Enabled = true;
                    ((CheckBoxItem)node.Cells[1].HostedItem).CheckedChanged -=
                        ((ViewRawChart)ViewForm).OnCheckedChanged;
                    ((CheckBoxItem)node.Cells[1].HostedItem).CheckState = CheckState.Checked;
                    ((CheckBoxItem)node.Cells[1].HostedItem).CheckedChanged +=
                        ((ViewRawChart)ViewForm).OnCheckedChanged;
                }
                ViewForm.Show();
            }
        }

        public override void Active(bool run)
        {
            // Does nothing until CreateWindow has built the view.
            if (ViewForm != null)
            {
                Logger.Gui.LogVerbose(run ? "Start Live Chart" : "Stop Live Chart");
                ((ViewRawChart)ViewForm).Active(run);
            }
        }

        public override void SaveFileAndSettings(XmlNode node)
        {
            // The name is rebuilt on every save from the type name and the GUID without dashes,
            // giving a form like ChartMoving_ followed by 32 hex digits and .ten, so it stays
            // stable as long as ViewGuid does.
            ViewFile = Enum.GetName(typeof(NodeTypes), NodeType)
                       + "_" + ViewGuid.ToString().Replace("-", string.Empty) + ".ten";

            // When the window is missing or hidden, nothing is written to disk or XML; only
            // ViewFile changes.
            if (ViewForm != null && ViewForm.Visible)
            {
                ((ViewRawChart)ViewForm).MessSwitchOff();
                ((ViewRawChart)ViewForm).MessRemove();
                ((ViewRawChart)ViewForm).DrawChart.Export.Template.IncludeData = true;
                ((ViewRawChart)ViewForm).DrawChart.Export.Template.Save(Project.ProjectFolder + @"Files\" + ViewFile);

                XmlTools.ChangeNodeText(Project.Conf.Data, node, "File", ViewFile);
                var view = (ViewRawChart)ViewForm;
                XmlTools.ChangeNodeText(Project.Conf.Data, node, "AxesViewType", view.CurrentAxisViewType.ToString());


                // Each sensor is keyed by its series index in the chart: an existing SensorValue
                // node with that Idx is updated, otherwise a new one is created, and then Idx and
                // the four axis indices are written as invariant-culture strings.
                foreach (var sv in ((ViewRawChart) ViewForm).SensorValues)
                {
                    var idx = view.DrawChart.Series.IndexOf(sv.Line).ToString(CultureInfo.InvariantCulture);
                    var sensorNode = node.SelectSingleNode("SensorValue[@Idx = '" + idx + "']");
                    sensorNode = sensorNode == null
                        ? XmlTools.CreateXmlNode(node, "SensorValue", sv.Title)
                        : XmlTools.ChangeNodeText(Project.Conf.Data, node, "SensorValue[@Idx = '" + idx + "']", sv.Title);

                    XmlTools.ChangeAttribText(Project.Conf.Data, sensorNode, "Idx", idx);
                    XmlTools.ChangeAttribText(Project.Conf.Data, sensorNode, "StackSI",
                                              sv.AxisStackSingle.ToString(CultureInfo.InvariantCulture));
                    XmlTools.ChangeAttribText(Project.Conf.Data, sensorNode, "StackGI",
                                              sv.AxisStackGroup.ToString(CultureInfo.InvariantCulture));
                    XmlTools.ChangeAttribText(Project.Conf.Data, sensorNode, "LvSI",
                                              sv.AxisLogviewSingle.ToString(CultureInfo.InvariantCulture));
                    XmlTools.ChangeAttribText(Project.Conf.Data, sensorNode, "LvGI",
                                              sv.AxisLogviewGroup.ToString(CultureInfo.InvariantCulture));
                }

   
            }
        }

        /// <summary>
        /// ViewForm is cast without a null check, so CreateWindow must have run before this.
        /// </summary>
        public override void LoadFileAndSettings(XmlNode node)
        {
            if (node != null)
            {
                var n = node.SelectSingleNode("File");
                if (n != null)
                {
                    ViewFile = n.InnerText;
                    string viewFileAndPath = Project.ProjectFolder + @"Files\" + ViewFile;
                    ((ViewRawChart)ViewForm).DrawChart.Import.Template.Load(viewFileAndPath);
                }

                var view = (ViewRawChart)ViewForm;
                n = node.SelectSingleNode("AxesViewType");
                if (n != null)
                {
                    // The text must be an enum name as written by ToString during saving; then
                    // only the toolbar button that matches the parsed view type is checked.
                    view.CurrentAxisViewType = (ViewRawChart.AxesViewType) Enum.Parse(typeof (ViewRawChart.AxesViewType), n.InnerText);
                    view.ChartLeftOnly.Checked = view.CurrentAxisViewType == ViewRawChart.AxesViewType.LeftOnly;
                    view.ChartStack.Checked = view.CurrentAxisViewType == ViewRawChart.AxesViewType.Stack;
                    view.ChartStackCompressed.Checked = view.CurrentAxisViewType == ViewRawChart.AxesViewType.StackCompressed;
                    view.ChartLogview.Checked = view.CurrentAxisViewType == ViewRawChart.AxesViewType.Logview;
                    view.ChartLogviewCompressed.Checked = view.CurrentAxisViewType == ViewRawChart.AxesViewType.LogviewCompressed;
                }

                // labels visible
                view.buttonItem4.Checked = !view.DrawChart[0].GetHorizAxis.IsDateTime;


                // checkboxes of legend
                var nodes = node.SelectNodes("SensorValue");
                // The saved Idx indexes SensorValues and DrawChart.Series directly, so the saved
                // order must match the series order of the loaded template; a missing attribute or
                // a non-numeric value throws.
                if (nodes != null)
                {
                    var sensors = view.SensorValues;
                    foreach (XmlNode nd in nodes)
                    {
                        if (nd.Attributes != null)
                        {
                            int idx = Convert.ToInt32(nd.Attributes["Idx"].Value);
                            sensors[idx].ExistsInXml = true;
                            sensors[idx].Line = view.DrawChart.Series[idx];
                            sensors[idx].AxisStackSingle = Convert.ToInt32(nd.Attributes["StackSI"].Value);
                            sensors[idx].AxisStackGroup = Convert.ToInt32(nd.Attributes["StackGI"].Value);
                            sensors[idx].AxisLogviewSingle = Convert.ToInt32(nd.Attributes["LvSI"].Value);
                            sensors[idx].AxisLogviewGroup = Convert.ToInt32(nd.Attributes["LvGI"].Value);
                        }
                    }
                    // Sensors not found in the XML are dropped, walking backwards so RemoveAt does
                    // not shift entries still to be visited; with three sensors and only Idx 0 and
                    // 2 saved, index 1 is removed. No sensor is removed when the node has no
                    // SensorValue list.
                    for (int i = view.SensorValues.Count - 1; i > -1; i--)
                    {
                        if (!view.SensorValues[i].ExistsInXml) 
                        {
                            view.SensorValues.RemoveAt(i);
                        }
                    }
                }
            }
        }

        public override void DeleteData()
        {
            // Only writes a log line; no data is deleted.
            Logger.Gui.LogVerbose("TBD");
        }

        public override void CleanUpView()
        {
            // Reverses CreateWindow's wiring for moving charts: the handler is detached before
            // unchecking, so the view is not told, and the checkbox is then disabled.
            if (NodeType == NodeTypes.ChartMoving)
            {
                ((CheckBoxItem)ProjectNode.Cells[1].HostedItem).CheckedChanged -=
                        ((ViewRawChart)ViewForm).OnCheckedChanged;
                ((CheckBoxItem)ProjectNode.Cells[1].HostedItem).CheckState = CheckState.Unchecked;
                ProjectNode.Cells[1].HostedItem.Enabled = false;
            }
        }
    }
}
