/*
 * Opens topics of the application's compiled HTML help file in an embedded WebBrowser and toggles
 * the Explorer navigation click sound in the current user's registry. It also shows a task dialog
 * whose buttons lead to help topics. Select needs HelpBrowser and Container set beforehand and
 * builds an mk:@MSITStore link from the help file path, the active language and the topic. Each
 * dialog button carries its topic in a leading HTML comment in its text, which cmdExecuted
 * extracts and passes to Select.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using LvLogger;
using SolsaFen.Properties;
using Microsoft.Win32;

namespace SolsaFen.Helper
{
    public static class DirectHelper
    {
        /// <summary>
        /// Folder of the executing assembly with a trailing backslash, set once in the static
        /// constructor.
        /// </summary>
        private static readonly string AppPath;
        private const string HelpPath = @"mk:@MSITStore:{PATH}::/";

        static DirectHelper()
        {
            AppPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\";
            // Any value other than EN selects the d-prefixed pages in Select.
            ActiveLanguage = "EN";
        }

        public static string ActiveLanguage { get; set; }


        public static DockContainerItem Container { get; set; }
		
		public static WebBrowser HelpBrowser { get; set; }

	    public static string LastTopic { get; set; }

        public static string ClickSound { get; set; }

        /// <summary>
        /// Looks for the help file first in a Documentation folder beside the assembly, then three
        /// folders up. The page name is the language letter followed by the topic minus its first
        /// character. So topic E_Basic opens e_Basic.htm with language EN and d_Basic.htm with any
        /// other language. topic must have at least one character. Spaces in the path become %20 so
        /// the link parses as a Uri, and LastTopic changes only when the file is found.
        /// </summary>
        public static void Select(string topic, bool bringBarToFront = true)
        {
            string path = null;
            if( File.Exists(AppPath + "\\Documentation\\LogView Studio.chm"))           
                path = AppPath + "\\Documentation\\LogView Studio.chm";
            else
            {
                if (File.Exists(AppPath + "\\..\\..\\..\\Documentation\\LogView Studio.chm"))
                    path = AppPath + "\\..\\..\\..\\Documentation\\LogView Studio.chm";
                    
            }
            if (path != null)
            {
                LastTopic = topic;
                var link = HelpPath.Replace("{PATH}", path).Replace(" ", "%20");
                link += ActiveLanguage == "EN" ? "e" : "d";
                link += topic.Remove(0, 1) + ".htm";
                HelpBrowser.Navigate(new Uri(link));
                if (bringBarToFront)
                {
                    // Shows the dock container holding the browser and gives it focus.
                    BarUtilities.SetDockContainerVisible(Container, true);
                    GuiHelper.SetDockContainerFocus(Container);
                }
            }
            else
            {
                Logger.Main.LogWarning("LogView Studio.chm not found !");
            }
        }


	    /// <summary>
	    /// Disabling stores the current Explorer navigation sound and blanks it, so the embedded
	    /// browser does not click. Enabling writes the stored value back. Enabling without an
	    /// earlier disable has nothing stored and writes nothing.
	    /// </summary>
	    public static void SwitchClickSound(bool enabled)
        {
            RegistryKey registryKey;
            if (!enabled)
            {
                registryKey = Registry.CurrentUser.OpenSubKey(@"AppEvents\Schemes\Apps\Explorer\Navigating\.Current");
                if (registryKey != null)
                    ClickSound = (string)registryKey.GetValue(null);
                registryKey = Registry.CurrentUser.OpenSubKey(@"AppEvents\Schemes\Apps\Explorer\Navigating\.Current",
                    true);
                // Both directions write the value as ExpandString, whatever kind it had before.
                registryKey?.SetValue(null, string.Empty, RegistryValueKind.ExpandString);
            }
            else if (ClickSound != null)
            {
                registryKey = Registry.CurrentUser.OpenSubKey(@"AppEvents\Schemes\Apps\Explorer\Navigating\.Current",
                    true);
                registryKey?.SetValue(null, ClickSound, RegistryValueKind.ExpandString);
            }
        }

        /// <summary>
        /// Shows a warning task dialog over the first open form with four help buttons: three fixed
        /// topics and one built from helpTopic, helpHeadText and helpInfoText. A bold hint is
        /// appended to text, and header and title default to the insert-position case.
        /// </summary>
        public static void ShowCommonHelp(string helpTopic, string helpHeadText, string helpInfoText, string text, 
            string header = "You can't insert the item at this position", string title = "Insert problem")
        {
            var cmdQuickStart = new Command();
            cmdQuickStart.Image = Resources.Help;
            cmdQuickStart.Text = @"<!--E_Quickstart-->" +
                                "<div padding=\"6,0,0,0\"><font size=\"+2\">" + "Quickstart" + "</font><br/>" +
                                "Short explanationin how to create and use a project in LogView Studio" + "</div>";
            cmdQuickStart.Executed += cmdExecuted;
            
            var cmdFaqHelp = new Command();
            cmdFaqHelp.Image = Resources.Help;
            cmdFaqHelp.Text = @"<!--E_Basic-->" +
                                "<div padding=\"6,0,0,0\"><font size=\"+2\">" + "Basics / FAQ" + "</font><br/>" +
                                "Answers common questions / wordings around LogView Studio" + "</div>";
            cmdFaqHelp.Executed += cmdExecuted;

            var cmdSampleProject = new Command();
            cmdSampleProject.Image = Resources.Help;
            cmdSampleProject.Text = @"<!--E_Sample-->" +
                                "<div padding=\"6,0,0,0\"><font size=\"+2\">" + "Sample Project" + "</font><br/>" +
                                "A more complex sample project which shows a lot features from LogView Studio" + "</div>";
            cmdSampleProject.Executed += cmdExecuted;

            var cmdHelp = new Command();
            cmdHelp.Image = Resources.HelpTopic;
            // The placeholders are replaced one after another, putting helpTopic into the leading
            // comment that cmdExecuted reads back.
            cmdHelp.Text =
                (@"<!--{helpTopic}-->" +
                "<div padding=\"6,0,0,0\"><font size=\"+2\">" + "{helpHeadText}" + "</font><br/>" + "{helpInfoText}" + "</div>")
                    .Replace("{helpTopic}", helpTopic)
                    .Replace("{helpHeadText}", helpHeadText)
                    .Replace("{helpInfoText}", helpInfoText);
            cmdHelp.Executed += cmdExecuted;
            var tdInfo = new TaskDialogInfo();
            tdInfo.TaskDialogIcon = eTaskDialogIcon.Warning;
            tdInfo.DialogButtons = eTaskDialogButton.Close;
            tdInfo.Title = title;
            tdInfo.Header = header;
            tdInfo.Text = text + "<br/><br/><b>" + "Select a help topic or CLOSE this window." + "</b>";
            tdInfo.Buttons = new Command[] { cmdQuickStart,cmdFaqHelp, cmdSampleProject, cmdHelp };
            // Application.OpenForms[0] is the owner, so at least one form must be open.
            TaskDialog.Show(Application.OpenForms[0], tdInfo);
        }

        /// <summary>
        /// Takes the topic from a &lt;!--topic--&gt; comment that must stand at the very start of
        /// the sender's string form. The dialog is closed whether or not a topic was found.
        /// </summary>
        private static void cmdExecuted(object sender, EventArgs e)
        {
            var topic = Regex.Match(sender.ToString(), "^<!--(.+)-->").Groups[1].Value;
            if (!string.IsNullOrEmpty(topic))
            {
                Select(topic);
            }
            else
                Logger.Project.LogWarning("No Helptopic given in Text!");
            TaskDialog.Close(eTaskDialogResult.Close);
        }
    }
}
