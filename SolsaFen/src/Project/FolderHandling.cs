/*
 * Creates and checks project folders. A project folder must hold mysql and tmp subfolders, a MySQL
 * config template and LogViewStudio.xml. PrepareProjectFolder accepts an existing folder only if
 * it passes that check; otherwise it builds a new one through CreateProjectFolder.
 * CreateProjectFolder copies the database template and the general templates from the application
 * directory, then writes the database type and a GUID into LogViewStudio.xml. Paths are joined by
 * plain string concatenation, so folder arguments must end with a directory separator.
 */
using System;
using System.IO;
using System.Windows.Forms;

using LvLogger;

using SolsaFen.Xml;

namespace SolsaFen.Project
{
    public static class FolderHandling
    {
        /// <summary>
        /// True only when all four entries exist; for ws = "C:\proj\" the checked folder is
        /// "C:\proj\mysql", but without the trailing separator it would be "C:\projmysql".
        /// </summary>
        public static bool CheckFolder(string ws)
        {
            return (Directory.Exists(ws + "mysql") &&
                    Directory.Exists(ws + "tmp") &&
                    File.Exists(ws + "LogViewStudioMySql.cnf.Template") &&
                    File.Exists(ws + "LogViewStudio.xml"));
        }

        /// <summary>
        /// A missing folder counts as usable and returns true; a non-empty one returns false only
        /// if the user presses Cancel in the warning dialog.
        /// </summary>
        public static bool CheckEmptyFolder(string path)
        {
            DirectoryInfo di = new DirectoryInfo(path);
            if (di.Exists)
            {
                var wsfolder = di.GetFileSystemInfos();
                if (wsfolder.Length != 0)
                {
                    if (MessageBox.Show("The Folder you selected is not empty.\r\n\r\nDo you really want to continue with this folder?\r\n\r\nYou may demage some existing files.", "Folder Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Recreates the source tree under target, subfolders first; CreateSubdirectory reuses
        /// existing folders, but FileInfo.CopyTo without overwrite throws if the file already
        /// exists.
        /// </summary>
        public static void CopyFilesRecursively(DirectoryInfo source, DirectoryInfo target)
        {
            foreach (DirectoryInfo dir in source.GetDirectories())
            {
                CopyFilesRecursively(dir, target.CreateSubdirectory(dir.Name));
            }
            foreach (FileInfo file in source.GetFiles())
            {
                Logger.ProjectFolder.LogDebug("Copy : {0}", Path.Combine(target.FullName, file.Name));
                file.CopyTo(Path.Combine(target.FullName, file.Name));
            }
        }

        /// <summary>
        /// Returns true for an existing valid folder or a successful creation; an existing folder
        /// that fails CheckFolder is rejected and left untouched.
        /// </summary>
        public static bool PrepareProjectFolder(string projectDir, string appDirectory, string dbtype, bool remote)
        {
            if (Directory.Exists(projectDir))
            {
                if (!CheckFolder(projectDir))
                {
                    Logger.ProjectFolder.LogError("Not a valid Project folder!");
                    return false;
                }
            }
            else
            {
                if (CreateProjectFolder(projectDir, appDirectory, dbtype, remote))
                {
                    return true;
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// Any exception is logged and turned into false, leaving on disk whatever was already
        /// created.
        /// </summary>
        public static bool CreateProjectFolder(string projectDir, string appDirectory, string dbtype, bool remote)
        {
            try
            {
                Logger.ProjectFolder.LogVerbose("Create Directory : " + projectDir);
                Directory.CreateDirectory(projectDir);
                Directory.CreateDirectory(projectDir + "Files");
                Directory.CreateDirectory(projectDir + "Logs");

                Logger.ProjectFolder.LogVerbose("Copy Database files");
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                {
                    CopyFilesRecursively(new DirectoryInfo(appDirectory + "Database/" + dbtype + "/Template"), new DirectoryInfo(projectDir));
                }
                else
                {
                    CopyFilesRecursively(new DirectoryInfo(appDirectory + "Database\\" + dbtype + "\\Template"), new DirectoryInfo(projectDir));
                }
                Logger.ProjectFolder.LogVerbose("Create tmp folder");
                if (!Directory.Exists(projectDir + "tmp"))
                {
                    Directory.CreateDirectory(projectDir + "tmp");
                }
                Logger.ProjectFolder.LogVerbose("Copy Template files");
                CopyFilesRecursively(new DirectoryInfo(appDirectory + "Templates"), new DirectoryInfo(projectDir));
                Logger.ProjectFolder.LogVerbose("Insert Root Configuration");
                // Runs after both copies because InsertConfigString loads LogViewStudio.xml from
                // the project folder; a remote project gets the fixed all-f GUID, a local one a
                // fresh random GUID.
                InsertConfigString(projectDir, "/LogViewStudio/Database/Type", dbtype);
                InsertConfigString(projectDir, "/LogViewStudio/Guid", !remote ? Guid.NewGuid().ToString() : "ffffffff-ffff-ffff-ffff-ffffffffffff");

                return true;
            }
            catch (Exception ex)
            {
                Logger.ProjectFolder.LogException(ex);
                return false;
            }
        }

        /// <summary>
        /// Loads, edits and saves LogViewStudio.xml in one pass; if the XPath matches nothing the
        /// file is saved unchanged, and a missing file makes Load throw.
        /// </summary>
        public static void InsertConfigString(string projectDir, string node, string value)
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            // A null resolver stops the loader from fetching external resources the file refers
            // to.
            doc.XmlResolver = null;
            doc.Load(projectDir + "LogViewStudio.xml");
            System.Xml.XmlNode wsNode = doc.SelectSingleNode(node);
            if (wsNode != null)
            {
                wsNode.InnerText = value;
            }
            XmlTools.SaveXmlToFile(doc, projectDir + "LogViewStudio.xml");
        }
    } //-- class
}
