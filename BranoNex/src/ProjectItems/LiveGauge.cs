/*
 * Shows a live gauge window for a project item and stores which two sensors it displays.
 * CreateWindow must run before the other methods, since they use ViewForm and ProjectNode. It
 * builds the MDI child form, hooks its closing handler and connects the tree checkbox to the
 * form's checked handler. SaveFileAndSettings writes the selected sensors' GUIDs into the project
 * XML node, and LoadFileAndSettings reads them back and selects the matching combo entries.
 * CleanUpView undoes the checkbox wiring and resets the checkbox.
 */
using System;
using System.Xml;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using LvLogger;
using SolsaFen.Device;
using SolsaFen.Xml;
using BranoNex.Views;

namespace BranoNex.ProjectItems
{
    public class LiveGauge : Root
    {
        ~LiveGauge()
        {
            Logger.Project.LogVerbose("Destructor PI LiveGauge : " + ProjectId);
        }

        public override void CreateWindow(Node node, bool loadDataFromDb, bool showWindow)
        {
            // Kept so that CleanUpView can later reach the same checkbox to unhook and reset it.
            ProjectNode = node;

            // The first open form serves as MDI parent, and the title is the node text with markup
            // tags removed; for example "<b>Gauge</b> 1" becomes "Gauge 1".
            ViewForm = new ViewLiveGauge(this)
            {
                MdiParent = Application.OpenForms[0],
                StartPosition = FormStartPosition.Manual,
                Text = Regex.Replace(node.Text, "<(.|\n)*?>", string.Empty),
                Width = 231,
                Height = 249
            };

            // ReSharper disable PossibleNullReferenceException
            // ReSharper disable UsePatternMatching
            (ViewForm as ViewLiveGauge).FormClosing += (ViewForm as ViewLiveGauge).DoFormClosing;
            // ReSharper restore UsePatternMatching
            // ReSharper restore PossibleNullReferenceException
            ((CheckBoxItem)node.Cells[1].HostedItem).CheckedChanged += ((ViewLiveGauge)ViewForm).OnCheckedChanged;
            // When the window is not shown, the checkbox's enabled state is left unchanged.
            if (showWindow)
            {
                ProjectNode.Cells[1].HostedItem.Enabled = true;
                ViewForm.Show();
            }
        }

        public override void Active(bool run)
        {
            // Does nothing before a window exists; otherwise the run flag is handed to the view.
            if (ViewForm == null) return;
            Logger.Gui.LogVerbose("Stopping Live Gauge");
            ((ViewLiveGauge)ViewForm).Active(run);
        }

        public override void SaveFileAndSettings(XmlNode node)
        {
            // ReSharper disable UsePatternMatching
            var gauge = ViewForm as ViewLiveGauge;
            // ReSharper restore UsePatternMatching
            if (gauge != null)
            {
                // When no first sensor is chosen nothing is written, so any earlier XML values
                // stay in place.
                if (gauge.Sensor1 != null)
                {
                    XmlTools.ChangeNodeText(Project.Conf.Data, node,
                        "Sensor1", gauge.Sensor1.Guid.ToString());
                    XmlTools.ChangeNodeText(Project.Conf.Data, node,
                        "Sensor2", gauge.Sensor2.Guid.ToString());
                }
            }
        }

        public override void LoadFileAndSettings(XmlNode node)
        {
            // ReSharper disable PossibleNullReferenceException
            // ReSharper disable UsePatternMatching
            var gaugeView = ViewForm as ViewLiveGauge;
            // ReSharper restore UsePatternMatching
            // ReSharper restore PossibleNullReferenceException
            if (gaugeView != null)
            {
                var rnode1 = node.SelectSingleNode("Sensor1");
                if (rnode1 != null)
                {
                    // Guid.Parse throws on text that is not a GUID. The matching entry's position
                    // in SensorValues becomes the combo index; if several entries share the GUID
                    // the last one wins, and no match leaves the selection unchanged.
                    var sensorGuid = Guid.Parse(rnode1.InnerText);
                    var value = gaugeView.SensorValues.Where(sensorValue => sensorGuid == sensorValue.Guid).Select(sensorValue => sensorValue);
                    foreach (var sensor in value)
                    {
                        gaugeView.ComboValue1.SelectedIndex = gaugeView.SensorValues.IndexOf(sensor);
                    }
                }
                // Same lookup for the second sensor, applied to the second combo box.
                var rnode2 = node.SelectSingleNode("Sensor2");
                if (rnode2 != null)
                {
                    var sensorGuid = Guid.Parse(rnode2.InnerText);
                    var value = gaugeView.SensorValues.Where(sensorValue => sensorGuid == sensorValue.Guid).Select(sensorValue => sensorValue);
                    foreach (var sensor in value)
                    {
                        gaugeView.ComboValue2.SelectedIndex = gaugeView.SensorValues.IndexOf(sensor);
                    }
                }
            }
        }

        public override void DeleteData()
        {
        }

        /// <summary>
        /// Removes the handler added in CreateWindow, then unchecks and disables the checkbox.
        /// </summary>
        public override void CleanUpView()
        {
            ((CheckBoxItem)ProjectNode.Cells[1].HostedItem).CheckedChanged -= ((ViewLiveGauge)ViewForm).OnCheckedChanged;
            ((CheckBoxItem)ProjectNode.Cells[1].HostedItem).CheckState = CheckState.Unchecked;
            ProjectNode.Cells[1].HostedItem.Enabled = false;
        }
    }
}
