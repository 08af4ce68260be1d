/*
 * Keeps a list of up to ten recently used project folders in LvStudioSettings.xml under the user's
 * local application data folder and turns it into gallery buttons. Each public method first calls
 * CreateFile, so the settings file with its ten Recent slots exists before it is read. GetProjects
 * reads the slots and adds each valid project's name and database server from its own
 * LogViewStudio.xml. SaveProjects puts a path at the front of that list and rewrites the slots,
 * and CreateWsEntries rebuilds the gallery from GetProjects.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml;

using DevComponents.DotNetBar;

using LvLogger;

using SolsaFen.Xml;

namespace SolsaFen
{
    public static class SettingsGlobal
    {
        /// <summary>
        /// Built with a backslash, so the settings paths below use Windows separators.
        /// </summary>
        public static readonly string Basefolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) +
                                                   "\\LogView Studio";

        /// <summary>
        /// Does nothing if the file exists, so an existing list is never reset; the folder is
        /// created just before saving because the save needs it.
        /// </summary>
        public static void CreateFile()
        {
            if (!File.Exists(Basefolder + "\\LvStudioSettings.xml"))
            {
                XmlDocument doc = XmlTools.CreateXmlDocument();
                XmlNode rootNode = XmlTools.CreateRootNode(doc, "GlobalSettings");
                XmlNode recentnode = XmlTools.CreateXmlNode(rootNode, "RecentProjects");
                XmlTools.CreateComment(recentnode, "Last used Projects");
                XmlTools.CreateXmlNode(recentnode, "Recent1", string.Empty);
                XmlTools.CreateXmlNode(recentnode, "Recent2", string.Empty);
                XmlTools.CreateXmlNode(recentnode, "Recent3", string.Empty);
                XmlTools.CreateXmlNode(recentnode, "Recent4", string.Empty);
                XmlTools.CreateXmlNode(recentnode, "Recent5", string.Empty);
                XmlTools.CreateXmlNode(recentnode, "Recent6", string.Empty);
                XmlTools.CreateXmlNode(recentnode, "Recent7", string.Empty);
                XmlTools.CreateXmlNode(recentnode, "Recent8", string.Empty);
                XmlTools.CreateXmlNode(recentnode, "Recent9", string.Empty);
                XmlTools.CreateXmlNode(recentnode, "Recent10", string.Empty);
                if (!Directory.Exists(Basefolder))
                {
                    Directory.CreateDirectory(Basefolder);
                }
                Logger.Main.LogVerbose("Create LvStudioSettings.xml in " + Basefolder);
                XmlTools.SaveXmlToFile(doc, Basefolder + "\\LvStudioSettings.xml");
            }
        }

        public static List<Projects> GetProjects()
        {
            CreateFile();
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(Basefolder + "\\LvStudioSettings.xml");
            List<Projects> projs = new List<Projects>();
            // Reads slots Recent1 through Recent10; a slot whose folder or LogViewStudio.xml is
            // gone still yields an empty Projects entry, so the missing project keeps its place in
            // the list.
            for (int i = 1; i < 11; i++)
            {
                XmlNode node = doc.SelectSingleNode("/GlobalSettings/RecentProjects/Recent" + i);
                if (node != null)
                {
                    // The stored path is joined directly to the file name, so it must end with a
                    // separator.
                    if (Directory.Exists(node.InnerText) &&
                        File.Exists(node.InnerText + "LogViewStudio.xml"))
                    {
                        projs.Add(new Projects
                                      {
                                          Path = node.InnerText, 
                                          CreateTime = Directory.GetCreationTime(node.InnerText)
                                      });
                    }
                    else
                    {
                        projs.Add(new Projects());
                    }
                }
            }

            foreach (Projects proj in projs)
            {
                if (File.Exists(proj.Path + "LogViewStudio.xml"))
                {
                    // The same XmlDocument is reused, and each Load replaces the settings content
                    // with that project's file.
                    doc.Load(proj.Path + "LogViewStudio.xml");
                    XmlNode node = doc.SelectSingleNode("/LogViewStudio/Name");
                    if (node != null)
                    {
                        proj.ProjectName = node.InnerText;
                    }
                    node = doc.SelectSingleNode("/LogViewStudio/Database/ConnectionString");
                    if (node != null)
                    {
                        // Takes the SERVER value made of letters, digits and dots that is followed
                        // by a semicolon: "DATABASE=x;SERVER=db.local;PORT=3306" gives "db.local",
                        // while "SERVER=localhost" at the very end does not match, so Server is
                        // not assigned.
                        var match = System.Text.RegularExpressions.Regex.Match(node.InnerText, "^.*SERVER=\\b([a-zA-Z0-9.]*);.*$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                        if (match.Success)
                        {
                            proj.Server = match.Groups[1].Value;
                        }
                    }
                }
            }

            return projs;
        }

        /// <summary>
        /// Builds a most-recent-first list: the given path, then the stored paths that differ from
        /// it and from each other when case is ignored. Saving B over A, B, C gives B, A, C.
        /// </summary>
        public static void SaveProjects(string path)
        {
            CreateFile();

            List<Projects> projects = GetProjects();
            List<string> paths = new List<string>();
            paths.Add(path);
            foreach (Projects wsproj in projects)
            {
                if (wsproj.Path != null)
                {
                    bool wsexist = paths.Any(proj => proj.ToLower() == wsproj.Path.ToLower());
                    if (!wsexist)
                    {
                        paths.Add(wsproj.Path);
                    }
                }
            }

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(Basefolder + "\\LvStudioSettings.xml");
            // n counts the slots written; the loop stops after Recent10, so any eleventh path is
            // dropped.
            byte n = 0;
            foreach (string proj in paths)
            {
                n++;
                XmlNode node = doc.SelectSingleNode("/GlobalSettings/RecentProjects/Recent" + n);
                if (node != null)
                {
                    node.InnerText = proj;
                }
                if (n == 10)
                {
                    break;
                }
            }

            // Clears the slots after the last one written; with three paths, Recent4 to Recent10
            // become empty.
            if (n < 10)
            {
                for (int i = n + 1; i < 11; i++)
                {
                    XmlNode node = doc.SelectSingleNode("/GlobalSettings/RecentProjects/Recent" + i);
                    if (node != null)
                    {
                        node.InnerText = string.Empty;
                    }
                }
            }

            XmlTools.SaveXmlToFile(doc, Basefolder + "\\LvStudioSettings.xml");
        }

        /// <summary>
        /// Clears the pane and adds one button per project with a non-empty, existing path, so the
        /// empty placeholder entries from GetProjects produce no button.
        /// </summary>
        public static void CreateWsEntries(GalleryContainer recentDocsItemPane, Image pic)
        {
            CreateFile();
            recentDocsItemPane.SubItems.Clear();
            List<Projects> projects = GetProjects();
            foreach (Projects proj in projects)
            {
                if (!string.IsNullOrEmpty(proj.Path) && Directory.Exists(proj.Path))
                {
                    ButtonItem item = new ButtonItem();
                    item.ButtonStyle = eButtonStyle.ImageAndText;
                    item.Text =
                        string.Format(
                            "<font size=\"+1\" color=\"#387AB8\"><b>Project - {0}</b></font><br/><font size=\"-6\"><br/></font><b>Path </b>: {1}<br/><b>Created </b> : {2}  -  <b>Server </b> : {3}",
                            proj.ProjectName, proj.Path, proj.CreateTime, proj.Server);
                    // The button carries the project path in Tag; its text shows name, path,
                    // creation time and server.
                    item.Tag = proj.Path;
                    item.Image = pic;
                    recentDocsItemPane.SubItems.Add(item);
                }
            }
        }
    }
}
