/*
 * Shows a live text window for a project item, with no saved settings. CreateWindow builds the MDI
 * child, hooks its closing handler and connects the tree checkbox to the view. Active forwards the
 * run flag to the view, and CleanUpView unhooks and resets that checkbox.
 */
using System;
using System.Xml;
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
    public class LiveText : Root
    {
        ~LiveText()
        {
            Logger.Project.LogVerbose("Destructor PI LiveText : " + ProjectId);
        }

        public override void CreateWindow(Node node, bool loadDataFromDb, bool showWindow)
        {
            // Stored so that CleanUpView can find the checkbox that is subscribed here.
            ProjectNode = node;

            // The title is the node text with markup tags stripped; no size is set, so the form
            // keeps its default size.
            ViewForm = new ViewLiveText(this)
            {
                MdiParent = Application.OpenForms[0],
                StartPosition = FormStartPosition.Manual,
                Text = Regex.Replace(node.Text, "<(.|\n)*?>", string.Empty)
            };

            // ReSharper disable PossibleNullReferenceException
            // ReSharper disable UsePatternMatching
            (ViewForm as ViewLiveText).FormClosing += (ViewForm as ViewLiveText).DoFormClosing;
            // ReSharper restore UsePatternMatching
            // ReSharper restore PossibleNullReferenceException
            ((CheckBoxItem)node.Cells[1].HostedItem).CheckedChanged += ((ViewLiveText)ViewForm).OnCheckedChanged;
            if (showWindow)
            {
                ProjectNode.Cells[1].HostedItem.Enabled = true;
                ViewForm.Show();
            }
        }

        public override void Active(bool run)
        {
            // No-op until CreateWindow has built the form.
            if (ViewForm == null) return;
            Logger.Gui.LogVerbose("Stopping Live Text");
            ((ViewLiveText)ViewForm).Active(run);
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

        /// <summary>
        /// Removes the handler added in CreateWindow, then unchecks and disables the checkbox.
        /// </summary>
        public override void CleanUpView()
        {
            ((CheckBoxItem)ProjectNode.Cells[1].HostedItem).CheckedChanged -= ((ViewLiveText)ViewForm).OnCheckedChanged;
            ((CheckBoxItem)ProjectNode.Cells[1].HostedItem).CheckState = CheckState.Unchecked;
            ProjectNode.Cells[1].HostedItem.Enabled = false;
        }
    }
}
