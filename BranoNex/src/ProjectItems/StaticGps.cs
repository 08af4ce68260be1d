/*
 * Shows a chart of GPS data for a project item and keeps that chart in a template file in the
 * project's Files folder. SaveFileAndSettings exports the chart with its data to a file named from
 * ViewGuid and records the name in the XML node. LoadFileAndSettings reads that name back, loads
 * the template into the existing view and attaches the series draw handlers. CreateWindow must
 * therefore have built the view first.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using DevComponents.AdvTree;
using LvLogger;
using SolsaFen.Xml;
using BranoNex.Views;

namespace BranoNex.ProjectItems
{
    public class StaticGps : Root
    {
        ~StaticGps()
        {
            Logger.Project.LogVerbose("Destructor PI Static GPS : " + ProjectId);
        }

        public override void CreateWindow(Node node, bool loadDataFromDb, bool showWindow)
        {
            ViewForm = new ViewStaticGps(this, loadDataFromDb)
            {
                MdiParent = Application.OpenForms[0],
                StartPosition = FormStartPosition.Manual
            };

            // ReSharper disable PossibleNullReferenceException
            // ReSharper disable UsePatternMatching
            (ViewForm as ViewStaticGps).FormClosing += (ViewForm as ViewStaticGps).DoFormClosing;
            // ReSharper restore UsePatternMatching
            // ReSharper restore PossibleNullReferenceException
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
            // The name is the GUID without dashes, giving "GpsChart_" plus 32 hex digits plus
            // ".ten"; it is set even when nothing is saved.
            ViewFile = "GpsChart_" + ViewGuid.ToString().Replace("-", string.Empty) + ".ten";
            // Nothing is exported or recorded when the window is missing or hidden.
            if (ViewForm == null || !ViewForm.Visible) return;
            ((ViewStaticGps)ViewForm).Chart.Export.Template.IncludeData = true;
            ((ViewStaticGps)ViewForm).Chart.Export.Template.Save(Project.ProjectFolder + "Files\\" + ViewFile);
            XmlTools.ChangeNodeText(Project.Conf.Data, node,
                "File", ViewFile);
        }

        public override void LoadFileAndSettings(XmlNode node)
        {
            // Returns early when there is no node or no File entry, leaving the chart as built.
            if (node == null) return;
            var xmlNode = node.SelectSingleNode("File");
            if (xmlNode == null) return;
            // After the template loads, the draw handlers are attached to its first series, and
            // the rotation and elevation controls take the chart's aspect values before a refresh.
            ViewFile = xmlNode.InnerText;
            ((ViewStaticGps)ViewForm).Chart.Import.Template.Load(Project.ProjectFolder + "Files\\" + ViewFile);
            ((ViewStaticGps)ViewForm).Chart.Series[0].AfterDrawValues += ((ViewStaticGps)ViewForm).ViewStaticGps_AfterDrawValues;
            ((ViewStaticGps)ViewForm).Chart.Series[0].BeforeDrawValues += ((ViewStaticGps)ViewForm).ViewStaticGps_BeforeDrawValues;
            ((ViewStaticGps)ViewForm).Rotation.Value = ((ViewStaticGps)ViewForm).Chart.Aspect.Rotation;
            ((ViewStaticGps)ViewForm).Elevation.Value = ((ViewStaticGps)ViewForm).Chart.Aspect.Elevation;
            ((ViewStaticGps)ViewForm).Chart.Refresh();
        }

        public override void DeleteData()
        {
        }

        public override void CleanUpView()
        {
        }
    }
}
