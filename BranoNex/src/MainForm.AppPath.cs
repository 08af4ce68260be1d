/*
 * Holds the running assembly's directory with a trailing backslash, so callers can append file
 * names directly.
 */
using System.Collections.Concurrent;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using SolsaFen.Project;
using Font = System.Drawing.Font;

namespace BranoNex
{
    /// <summary>
    ///     Main form
    /// </summary>
    public partial class MainForm : RibbonForm
    {
        /// <summary>
        /// Location is the assembly file's full path; GetDirectoryName strips the file name, and
        /// the value is computed once for the type.
        /// </summary>
        public static readonly string AppPath =
            Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\";
    }
}
