/*
 * Starts the WinForms application: it sets rendering defaults, shows a splash screen with status
 * texts, then runs the main form's message loop until it closes.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using SplashScreen;

namespace BranoNex
{
    internal static class Program
    {
        /// <summary>
        ///     The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            // This must run before any window is created, so it comes ahead of the splash screen.
            Application.SetCompatibleTextRenderingDefault(false);

            Splash.ShowSplash(500);
            Splash.ChangeText("Starting LogView Studio ...", TextField.Status);
            Splash.ChangeText(string.Empty, TextField.Subscription);

            // The version label is set only when no debugger is attached.
            if (!Debugger.IsAttached)
            {
                Splash.ChangeText("Release Candidate", TextField.Version);
            }

            Application.Run(new MainForm());
        }
    }
}
