using System;
using System.Drawing;
using System.Windows.Forms;

namespace SplashScreen
{
    /// <summary>
    ///     The text fields of the splash window
    /// </summary>
    public enum TextField
    {
        Status,
        Subscription,
        Version
    }

    /// <summary>
    ///     Splash window shown while the main form is built. It runs on the UI thread, so it is
    ///     painted on every change.
    /// </summary>
    public static class Splash
    {
        private static Form _splash;
        private static Label _status;
        private static Label _subscription;
        private static Label _version;
        private static DateTime _closeNotBefore;

        /// <summary>
        ///     Shows the splash window; it stays at least <paramref name="minimumTime"/> ms on screen
        /// </summary>
        public static void ShowSplash(int minimumTime)
        {
            _splash = new Form
                      {
                          FormBorderStyle = FormBorderStyle.None,
                          StartPosition = FormStartPosition.CenterScreen,
                          ShowInTaskbar = false,
                          Size = new Size(420, 200),
                          BackColor = Color.White
                      };
            var title = new Label
                        {
                            Text = "Starting",
                            Font = new Font(FontFamily.GenericSansSerif, 20F, FontStyle.Bold),
                            ForeColor = Color.FromArgb(56, 122, 184),
                            Bounds = new Rectangle(20, 30, 380, 45)
                        };
            _version = new Label { Bounds = new Rectangle(20, 80, 380, 20) };
            _subscription = new Label { Bounds = new Rectangle(20, 105, 380, 20) };
            _status = new Label { Bounds = new Rectangle(20, 165, 380, 20) };
            _splash.Controls.AddRange(new Control[] { title, _version, _subscription, _status });
            _closeNotBefore = DateTime.Now.AddMilliseconds(minimumTime);
            _splash.Show();
            Application.DoEvents();
        }

        public static void ChangeText(string text, TextField field)
        {
            if (_splash == null) return;
            switch (field)
            {
                case TextField.Status:
                    _status.Text = text;
                    break;
                case TextField.Subscription:
                    _subscription.Text = text;
                    break;
                case TextField.Version:
                    _version.Text = text;
                    break;
            }
            Application.DoEvents();
        }

        /// <summary>
        ///     Closes the splash window, after the minimum time given to ShowSplash
        /// </summary>
        public static void CloseSplash()
        {
            if (_splash == null) return;
            var wait = _closeNotBefore - DateTime.Now;
            if (wait > TimeSpan.Zero)
                System.Threading.Thread.Sleep(wait);
            _splash.Close();
            _splash.Dispose();
            _splash = null;
        }
    }
}
