/*
 * Parses the command line into the static ProjectFolder, the only option besides help. DecodeArgs
 * walks each argument, accepts /? and /ws:<folder>, and returns false after printing usage through
 * ShowArguments in three cases: an argument is unknown, no folder is given, or parsing throws.
 * Callers must call it before reading ProjectFolder.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace LvCmd
{
    public static class Arguments
    {
        public static string ProjectFolder { get; set; }


        public static bool DecodeArgs(string[] args)
        {
            // Cleared first so that a value from an earlier call cannot pass the empty-folder
            // check at the end.
            ProjectFolder = string.Empty;

            try
            {
                foreach (var arg in args)
                {
                    string exeFolder;
                    bool executed = false;

                    // Matched by substring after lowering case, so any argument containing /?
                    // shows help and ends the whole process with exit code 0 before later
                    // arguments are looked at.
                    if (arg.ToLower().Contains("/?"))
                    {
                        ShowArguments();
                        Environment.Exit(0);
                    }

                    if (arg.ToLower().Contains("/ws:"))
                    {
                        // Every occurrence of /ws: is removed without regard to case, and all
                        // quote characters are dropped; with several /ws: arguments the last one
                        // wins.
                        ProjectFolder = Regex.Replace(arg, "/ws:", string.Empty, RegexOptions.IgnoreCase).Replace("\"",string.Empty);
                        // A trailing separator for the running platform is appended if missing. An
                        // empty value after /ws: makes the index -1 and throws, and the catch
                        // below turns that into a false result.
                        if (Environment.OSVersion.Platform == PlatformID.Unix)
                        {
                            if (ProjectFolder[ProjectFolder.Length - 1] != '/')
                            {
                                ProjectFolder = ProjectFolder + "/";
                            }
                        }
                        else
                        {
                            if (ProjectFolder[ProjectFolder.Length - 1] != '\\')
                            {
                                ProjectFolder = ProjectFolder + "\\";
                            }
                        }

                        // Values containing .\ are rooted at the executable's directory: with the
                        // executable in C:\tools, .\data\ becomes C:\tools\.\data\, and
                        // GetFullPath reduces it to C:\tools\data\.
                        if (ProjectFolder.Contains(".\\"))
                        {
                            exeFolder = Path.GetDirectoryName(Environment.GetCommandLineArgs()[0]);
                            ProjectFolder = Path.Combine(exeFolder, ProjectFolder);
                            ProjectFolder = Path.GetFullPath(new Uri(ProjectFolder).LocalPath);
                        }

                        LvLogger.Logger.Main.LogVerbose("Project Folder : " + ProjectFolder);

                        executed = true;
                    }

                    // An argument that matched neither option stops parsing at once, so later
                    // arguments are never checked.
                    if (!executed)
                    {
                        Console.ForegroundColor = ConsoleColor.Red;
                        Console.WriteLine("Command not known : {0}\r\n", arg);
                        Console.ResetColor();
                        ShowArguments();
                        return false;
                    }
                }

                // Also reached when args is empty.
                if (ProjectFolder == string.Empty)
                {
                    Console.ForegroundColor = ConsoleColor.Red;
                    Console.WriteLine("No Folder given.\r\n");
                    Console.ResetColor();
                    ShowArguments();
                    return false;
                }
            }

            catch (Exception ex)
            {
                LvLogger.Logger.Main.LogError(ex.Message);
                ShowArguments();
                return false;
            }

            return true;
        }


        public static void ShowArguments()
        {
            Console.WriteLine("LVCMD /ws:<Folder>\r\n");
            Console.WriteLine("  /ws:<Folder>    Set the Project Path where the data will be stored.");
            Console.WriteLine("                  Absulute and relative path is useable.");
            Console.WriteLine("                  You can also load a Project from the LvCmd Command prompt.");
            Console.WriteLine("                  Notes:");
            Console.WriteLine("                  1) If the Project does not exist it will be created automatically.");
            Console.WriteLine("                  2) The database will start automatically if ...");
            Console.WriteLine("                     .. no database can be connected at the Connectionstring");
            Console.WriteLine("                     .. the Connectionstring has a local IP/Hostname");
            Console.WriteLine("  /?              This help");
        }

    }
}
