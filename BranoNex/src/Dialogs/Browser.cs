/*
 * Shows a form with a web browser that loads an HTML template from a Templates folder next to the
 * running assembly. It fills the template's recent-projects placeholder with one table row per
 * project that has a non-empty path, then displays the page. Each row's Reopen button name carries
 * a key built from the project's creation time. When a page finishes loading, the handler pulls
 * that key out of the URL and searches the same project list for the project with a matching key.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SolsaFen;
using System.Text.RegularExpressions;

namespace BranoNex.Dialogs
{
	public class Browser : Form
	{
		private WebBrowser webBrowser;
		private IContainer components = null;

		public Browser()
		{
			InitializeComponent();

            String assemblyLocation = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            // The path is built by adding backslash separators to the assembly's directory.
            var template = new StreamReader(assemblyLocation + "\\Templates\\websites\\branonex\\page1Templ.html");
            string html = template.ReadToEnd();
            template.Close();
            // Get projects history
            var projects = SettingsGlobal.GetProjects();            

            string recent = string.Empty;

            for (int i = 0; i < projects.Count; i++)
            {
                if (!string.IsNullOrEmpty(projects[i].Path))
                {
                    recent += "<tr>";
                    recent += String.Format("<td><font color=\"#387AB8\"><b>Project - {0}</b></font><br/><b>Path </b>: {1}<br/><b>Created </b> : {2}  -  <b>Server </b> : {3}</td>", projects[i].ProjectName, projects[i].Path, projects[i].CreateTime, projects[i].Server);
                    // The key joins day, hour, minute and second with no padding, so day 5,
                    // 14:03:09 gives "51439".
                    recent += String.Format("<td width=\"100\" align=\"right\"><input style=\"height: 25px; width: 100px\" name=\"Action{0}\" type=\"submit\" value=\"Reopen\"/></td>", (projects[i].CreateTime.Day.ToString() + projects[i].CreateTime.Hour.ToString() + projects[i].CreateTime.Minute.ToString() + projects[i].CreateTime.Second.ToString()));
                    recent += "</tr>\r\n";
                    recent += "<tr><td colspan=\"2\">&nbsp;</td></tr>\r\n";
                }
            }

            // If the template has no placeholder, the HTML is left unchanged.
            html = html.Replace("{%%RECENT%%}", recent);

            this.DisplayHtml(html);
		}

        private void WebBrowser1DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Each test is a separate substring check on the whole URL, so a URL containing
            // "Reopen" also passes the "Open" test.
            if (e.Url.ToString().Contains("New"))
            {
            }

            if (e.Url.ToString().Contains("Existing"))
            {
            }

            if (e.Url.ToString().Contains("Open"))
            {
            }

            if (e.Url.ToString().Contains("Reopen"))
            {
                // This captures the text between "Action" and "=Reopen", ignoring case, so
                // "...Action51439=Reopen" yields "51439".
                var match = Regex.Match(e.Url.ToString(), @"^.+Action(.+)=Reopen.*$", RegexOptions.IgnoreCase);
                if (match.Success)
                {
                    var projects = SettingsGlobal.GetProjects();
                    for (int i = 0; i < projects.Count; i++)
                    {
                        if (!string.IsNullOrEmpty(projects[i].Path))
                        {
                            // The key is rebuilt exactly as in the constructor so it can equal the
                            // captured group.
                            var t = (projects[i].CreateTime.Day.ToString() + projects[i].CreateTime.Hour.ToString() + projects[i].CreateTime.Minute.ToString() + projects[i].CreateTime.Second.ToString());

                            // The search stops at the first project whose key matches.
                            if (t == match.Groups[1].Value)
                            {
                                return;
                            }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Display HTML inside browser
        /// </summary>
        /// <param name="html">HTML to display</param>
        private void DisplayHtml(string html)
        {
            // Navigating to a blank page and writing an empty string clears any current document.
            // Any exception from that is ignored before DocumentText loads the new HTML.
            webBrowser.Navigate("about:blank");
            try
            {
                if (webBrowser.Document != null)
                {
                    webBrowser.Document.Write(string.Empty);
                }
            }
            catch (System.Exception)
            {
            }
            webBrowser.DocumentText = html;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The browser fills the 620x419 client area, script errors are suppressed, and its
        /// load-completed event goes to the handler above.
        /// </summary>
        private void InitializeComponent()
        {
            webBrowser = new WebBrowser();

            this.SuspendLayout();

            webBrowser.Dock = DockStyle.Fill;
            webBrowser.Location = new Point(0, 0);
            webBrowser.MinimumSize = new Size(20, 20);
            webBrowser.Name = "webBrowser";
            webBrowser.ScriptErrorsSuppressed = true;
            webBrowser.Size = new Size(620, 419);
            webBrowser.TabIndex = 0;
            webBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.WebBrowser1DocumentCompleted);

            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(620, 419);
            Controls.Add(webBrowser);
            DoubleBuffered = true;
            Name = "Browser";
            Tag = "Browser";
            Text = "Web Browser";
            ResumeLayout(false);
        }        
	}
    
}
