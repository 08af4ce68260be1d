// Stand-in for DevComponents DotNetBar written for this project: MessageBoxEx, TaskDialog with
// command links, Command, SuperTooltip and StyleManager.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>Message boxes; DotNetBar markup (&lt;b&gt;, &lt;br/&gt; ...) is turned into plain text and new lines.</summary>
    public static class MessageBoxEx
    {
        /// <summary>
        /// When set, called instead of showing a box (text and caption already stripped); lets
        /// automated runs answer message boxes. Null shows a normal WinForms MessageBox.
        /// </summary>
        public static Func<string, string, MessageBoxButtons, MessageBoxIcon, DialogResult> Responder { get; set; }

        /// <summary>
        /// In this stub EnableGlass and AntiAlias are only stored, because the box shown is a plain
        /// WinForms MessageBox; DotNetBar's own message box form uses them when it draws.
        /// </summary>
        public static bool EnableGlass { get; set; }
        public static bool AntiAlias { get; set; }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => Show(null, text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) => Show(null, text, caption, buttons, icon, defaultButton);

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            string t = Markup.StripToLines(text ?? "");
            string c = Markup.Strip(caption ?? "");
            var responder = Responder;
            if (responder != null) return responder(t, c, buttons, icon);
            return owner != null ? MessageBox.Show(owner, t, c, buttons, icon, defaultButton) : MessageBox.Show(t, c, buttons, icon, defaultButton);
        }
    }

    /// <summary>A command (used as a TaskDialog command link). ToString returns Text.</summary>
    [ToolboxItem(false)]
    public class Command : Component
    {
        private bool enabled = true;
        public Command() { }

        public string Text { get; set; } = "";
        public Image Image { get; set; }
        public string Name { get; set; } = "";
        public object Tag { get; set; }
        public bool Checked { get; set; }
        public string Tooltip { get; set; }

        public bool Enabled
        {
            get => enabled;
            set { enabled = value; EnabledChanged?.Invoke(this, EventArgs.Empty); }
        }

        public event EventHandler Executed;
        public event EventHandler EnabledChanged;

        /// <summary>Raises Executed with this command as sender.</summary>
        public void Execute()
        {
            if (Enabled) Executed?.Invoke(this, EventArgs.Empty);
        }

        public override string ToString() => Text ?? "";
    }

    /// <summary>What a TaskDialog shows.</summary>
    public class TaskDialogInfo
    {
        public TaskDialogInfo() { }
        public string Title { get; set; } = "";
        public string Header { get; set; } = "";
        public string Text { get; set; } = "";
        /// <summary>
        /// TaskDialogIcon is ignored by this stub's dialog, which shows no icon; DotNetBar's
        /// TaskDialog shows the chosen icon beside the header.
        /// </summary>
        public eTaskDialogIcon TaskDialogIcon { get; set; }
        public eTaskDialogButton DialogButtons { get; set; } = eTaskDialogButton.Ok;
        public eTaskDialogButton DefaultButton { get; set; }
        public Command[] Buttons { get; set; }
        public bool TopMost { get; set; }
    }

    /// <summary>A dialog with a header, text, command links (Command buttons) and standard buttons.</summary>
    public static class TaskDialog
    {
        private static readonly Stack<TaskDialogForm> Open = new Stack<TaskDialogForm>();

        /// <summary>When set, called instead of showing the dialog (lets automated runs answer it).</summary>
        public static Func<TaskDialogInfo, eTaskDialogResult> Responder { get; set; }

        public static bool EnableGlass { get; set; }
        public static bool AntiAlias { get; set; }

        /// <summary>Shows the dialog modally and returns the button (or TaskDialog.Close result) that ended it.</summary>
        public static eTaskDialogResult Show(IWin32Window owner, TaskDialogInfo info)
        {
            if (info == null) throw new ArgumentNullException(nameof(info));
            var responder = Responder;
            if (responder != null) return responder(info);
            using (var f = new TaskDialogForm(info))
            {
                Open.Push(f);
                try
                {
                    if (owner != null && (!(owner is Control c) || c.IsHandleCreated && c.Visible)) f.ShowDialog(owner);
                    else f.ShowDialog();
                }
                finally
                {
                    if (Open.Count > 0 && Open.Peek() == f) Open.Pop();
                }
                return f.Result;
            }
        }

        /// <summary>Closes the dialog shown last with the given result.</summary>
        public static void Close(eTaskDialogResult result)
        {
            if (Open.Count == 0) return;
            var f = Open.Peek();
            f.Result = result;
            if (f.InvokeRequired) f.BeginInvoke((MethodInvoker)f.Close);
            else f.Close();
        }

        private sealed class TaskDialogForm : Form
        {
            public eTaskDialogResult Result = eTaskDialogResult.None;

            public TaskDialogForm(TaskDialogInfo info)
            {
                Text = Markup.Strip(info.Title);
                Name = "TaskDialog";
                FormBorderStyle = FormBorderStyle.FixedDialog;
                MaximizeBox = MinimizeBox = false;
                ShowInTaskbar = false;
                StartPosition = FormStartPosition.CenterParent;
                TopMost = info.TopMost;
                AutoScaleMode = AutoScaleMode.None;
                const int width = 460;
                int y = 12;
                var header = new Label
                {
                    Name = "Header",
                    Text = Markup.Strip(info.Header),
                    Font = new Font(Font.FontFamily, Font.Size + 3, FontStyle.Bold),
                    ForeColor = Color.FromArgb(0x1F, 0x3B, 0x71),
                    Location = new Point(12, y),
                    MaximumSize = new Size(width - 24, 0),
                    AutoSize = true
                };
                Controls.Add(header);
                y += Math.Max(header.PreferredHeight, 20) + 8;
                var body = new Label
                {
                    Name = "Body",
                    Text = Markup.Strip(info.Text),
                    Location = new Point(12, y),
                    MaximumSize = new Size(width - 24, 0),
                    AutoSize = true
                };
                Controls.Add(body);
                y += body.GetPreferredSize(new Size(width - 24, 0)).Height + 12;
                if (info.Buttons != null)
                {
                    foreach (var cmd in info.Buttons.Where(c => c != null))
                    {
                        var lines = Markup.Strip(cmd.Text).Split('\n');
                        var b = new Button
                        {
                            Name = "Command" + Controls.Count,
                            Text = "➜ " + string.Join(Environment.NewLine, lines),
                            TextAlign = ContentAlignment.MiddleLeft,
                            FlatStyle = FlatStyle.Flat,
                            Location = new Point(20, y),
                            Size = new Size(width - 40, 18 + 16 * lines.Length),
                            Enabled = cmd.Enabled,
                            Tag = cmd
                        };
                        b.FlatAppearance.BorderSize = 0;
                        b.Click += (s, e) => cmd.Execute();
                        Controls.Add(b);
                        y += b.Height + 4;
                    }
                    y += 8;
                }
                var flow = new FlowLayoutPanel
                {
                    FlowDirection = FlowDirection.RightToLeft,
                    Location = new Point(0, y),
                    Size = new Size(width, 40),
                    Padding = new Padding(8),
                    BackColor = SystemColors.Control,
                    Name = "Buttons"
                };
                void AddButton(eTaskDialogButton flag, string text, eTaskDialogResult res)
                {
                    if ((info.DialogButtons & flag) == 0) return;
                    var b = new Button { Text = text, Name = "Button" + res, Width = 80 };
                    b.Click += (s, e) => { Result = res; Close(); };
                    flow.Controls.Add(b);
                    if (flag == eTaskDialogButton.Cancel || flag == eTaskDialogButton.Close) CancelButton = b;
                    if (info.DefaultButton == flag || AcceptButton == null && (flag == eTaskDialogButton.Ok || flag == eTaskDialogButton.Yes)) AcceptButton = b;
                }
                // right-to-left flow: the last added stands leftmost
                AddButton(eTaskDialogButton.Close, "Close", eTaskDialogResult.Close);
                AddButton(eTaskDialogButton.Cancel, "Cancel", eTaskDialogResult.Cancel);
                AddButton(eTaskDialogButton.Retry, "Retry", eTaskDialogResult.Retry);
                AddButton(eTaskDialogButton.No, "No", eTaskDialogResult.No);
                AddButton(eTaskDialogButton.Yes, "Yes", eTaskDialogResult.Yes);
                AddButton(eTaskDialogButton.Ok, "OK", eTaskDialogResult.Ok);
                Controls.Add(flow);
                ClientSize = new Size(width, y + flow.Height);
                FormClosing += (s, e) =>
                {
                    if (e.CloseReason == CloseReason.UserClosing && Result == eTaskDialogResult.None)
                        Result = (info.DialogButtons & eTaskDialogButton.Close) != 0 ? eTaskDialogResult.Close
                               : (info.DialogButtons & eTaskDialogButton.Cancel) != 0 ? eTaskDialogResult.Cancel : eTaskDialogResult.None;
                };
            }
        }
    }

    // ------------------------------------------------------------------ SuperTooltip

    public class MarkupLinkClickEventArgs : EventArgs
    {
        public MarkupLinkClickEventArgs(string name, string href) { Name = name; HRef = href; }
        public string Name { get; }
        public string HRef { get; }
    }

    public delegate void MarkupLinkClickEventHandler(object sender, MarkupLinkClickEventArgs e);

    /// <summary>Content of a super tooltip.</summary>
    public class SuperTooltipInfo
    {
        public SuperTooltipInfo() { }
        public SuperTooltipInfo(string headerText, string footerText, string bodyText, Image bodyImage, Image footerImage, eTooltipColor color)
        {
            HeaderText = headerText; FooterText = footerText; BodyText = bodyText;
            BodyImage = bodyImage; FooterImage = footerImage; Color = color;
        }
        public string HeaderText { get; set; } = "";
        public string FooterText { get; set; } = "";
        public string BodyText { get; set; } = "";
        /// <summary>
        /// The tooltip window in this stub shows only text, so BodyImage, FooterImage, Color and
        /// CustomSize have no effect; DotNetBar's SuperTooltip shows the images and uses the color
        /// scheme.
        /// </summary>
        public Image BodyImage { get; set; }
        public Image FooterImage { get; set; }
        public eTooltipColor Color { get; set; }
        public bool HeaderVisible { get; set; } = true;
        public bool FooterVisible { get; set; } = true;
        public Size CustomSize { get; set; }
    }

    /// <summary>
    /// Rich tooltips for items and controls: hovering shows a small window with header, body and
    /// footer; &lt;a href="..."&gt; links in them raise MarkupLinkClick with the href.
    /// </summary>
    public class SuperTooltip : Component
    {
        private readonly Dictionary<object, SuperTooltipInfo> infos = new Dictionary<object, SuperTooltipInfo>();
        private TooltipWindow window;
        private readonly Timer showTimer = new Timer { Interval = 600 };
        private readonly Timer hideTimer = new Timer { Interval = 250 };
        private object pending;
        private object shownFor;
        private Func<Rectangle> pendingBounds;
        private Func<Rectangle> shownBounds;
        private DateTime shownAt;

        public SuperTooltip()
        {
            showTimer.Tick += (s, e) => { showTimer.Stop(); if (pending != null) ShowTooltip(pending, pendingBounds); };
            hideTimer.Tick += (s, e) => CheckHide();
        }

        public SuperTooltipInfo DefaultTooltipSettings { get; set; } = new SuperTooltipInfo();
        public int DelayTooltipHideDuration { get; set; } = 250;
        public string LicenseKey { get; set; }
        public bool Enabled { get; set; } = true;
        public bool ShowTooltipImmediately { get; set; }
        public bool AntiAlias { get; set; }

        public event MarkupLinkClickEventHandler MarkupLinkClick;

        /// <summary>Assigns (or with null removes) the tooltip of a BaseItem or Control.</summary>
        public void SetSuperTooltip(object component, SuperTooltipInfo info)
        {
            if (component == null) return;
            bool known = infos.ContainsKey(component);
            if (info == null) { infos.Remove(component); return; }
            infos[component] = info;
            if (known) return;
            if (component is BaseItem item)
            {
                item.MouseEnter += (s, e) => Enter(item, () => ItemBounds(item));
                item.MouseLeave += (s, e) => Leave(item);
                // a press hides the tooltip, so it does not stay over a dialog the click opens
                item.MouseDown += (s, e) => { pending = null; HideTooltip(); };
            }
            else if (component is Control c)
            {
                c.MouseEnter += (s, e) => Enter(c, () => c.RectangleToScreen(c.ClientRectangle));
                c.MouseLeave += (s, e) => Leave(c);
                c.MouseDown += (s, e) => { pending = null; HideTooltip(); };
            }
        }

        public void HideTooltip()
        {
            hideTimer.Stop();
            showTimer.Stop();
            if (window != null && !window.IsDisposed) { window.Hide(); }
            shownFor = null;
        }

        private static Rectangle ItemBounds(BaseItem item)
        {
            foreach (var v in item.Views)
                if (v.Owner != null && v.Owner.IsHandleCreated && v.Owner.Visible)
                    return v.Owner.RectangleToScreen(v.Bounds);
            return new Rectangle(Control.MousePosition, new Size(16, 16));
        }

        private void Enter(object component, Func<Rectangle> bounds)
        {
            if (!Enabled) return;
            pending = component;
            pendingBounds = bounds;
            if (shownFor != null && shownFor != component) HideTooltip();
            if (ShowTooltipImmediately) ShowTooltip(component, bounds);
            else { showTimer.Stop(); showTimer.Start(); }
        }

        private void Leave(object component)
        {
            if (pending == component) { pending = null; showTimer.Stop(); }
        }

        private void ShowTooltip(object component, Func<Rectangle> bounds)
        {
            if (!infos.TryGetValue(component, out var info)) return;
            if (window == null || window.IsDisposed) window = new TooltipWindow(this);
            window.SetContent(info);
            var r = bounds();
            var screen = Screen.FromPoint(r.Location).WorkingArea;
            var p = new Point(r.Left, r.Bottom + 2);
            if (p.X + window.Width > screen.Right) p.X = Math.Max(screen.Left, screen.Right - window.Width);
            if (p.Y + window.Height > screen.Bottom) p.Y = Math.Max(screen.Top, r.Top - window.Height - 2);
            window.Location = p;
            shownFor = component;
            shownBounds = bounds;
            shownAt = DateTime.Now;
            if (!window.Visible) window.Show();
            hideTimer.Interval = Math.Max(50, DelayTooltipHideDuration);
            hideTimer.Start();
        }

        private void CheckHide()
        {
            if (shownFor == null || window == null || window.IsDisposed) { hideTimer.Stop(); return; }
            var m = Control.MousePosition;
            var itemRect = shownBounds?.Invoke() ?? Rectangle.Empty;
            itemRect.Inflate(2, 2);
            if (window.Bounds.Contains(m) || itemRect.Contains(m)) return;
            if ((DateTime.Now - shownAt).TotalMilliseconds < DelayTooltipHideDuration) return;
            HideTooltip();
        }

        internal void LinkClicked(string href)
        {
            HideTooltip();
            MarkupLinkClick?.Invoke(this, new MarkupLinkClickEventArgs("", href));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                showTimer.Dispose();
                hideTimer.Dispose();
                window?.Dispose();
            }
            base.Dispose(disposing);
        }

        private sealed class TooltipWindow : Form
        {
            private static readonly Regex Link = new Regex("<a\\s+href\\s*=\\s*\"([^\"]*)\"\\s*>(.*?)</a>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            private readonly SuperTooltip owner;
            private readonly FlowLayoutPanel panel;

            public TooltipWindow(SuperTooltip owner)
            {
                this.owner = owner;
                FormBorderStyle = FormBorderStyle.None;
                ShowInTaskbar = false;
                StartPosition = FormStartPosition.Manual;
                TopMost = true;
                BackColor = Color.FromArgb(255, 255, 231);
                Name = "SuperTooltipWindow";
                panel = new FlowLayoutPanel
                {
                    FlowDirection = FlowDirection.TopDown,
                    AutoSize = true,
                    AutoSizeMode = AutoSizeMode.GrowAndShrink,
                    Padding = new Padding(6),
                    Location = Point.Empty,
                    WrapContents = false
                };
                Controls.Add(panel);
                AutoSize = true;
                AutoSizeMode = AutoSizeMode.GrowAndShrink;
            }

            protected override bool ShowWithoutActivation => true;

            public void SetContent(SuperTooltipInfo info)
            {
                panel.SuspendLayout();
                panel.Controls.Clear();
                if (info.HeaderVisible && !string.IsNullOrEmpty(info.HeaderText))
                    AddText(info.HeaderText, true);
                if (!string.IsNullOrEmpty(info.BodyText))
                    AddText(info.BodyText, false);
                if (info.FooterVisible && !string.IsNullOrEmpty(info.FooterText))
                {
                    panel.Controls.Add(new Label { Height = 1, Width = 200, BackColor = Color.Gray, Margin = new Padding(0, 4, 0, 4) });
                    AddText(info.FooterText, false);
                }
                panel.ResumeLayout(true);
                ClientSize = panel.PreferredSize;
            }

            private void AddText(string markup, bool bold)
            {
                var matches = Link.Matches(markup);
                if (matches.Count == 0)
                {
                    panel.Controls.Add(new Label
                    {
                        Text = Markup.Strip(markup),
                        AutoSize = true,
                        MaximumSize = new Size(320, 0),
                        Font = bold ? new Font(Font, FontStyle.Bold) : Font
                    });
                    return;
                }
                // Build plain text with link ranges.
                var text = "";
                var links = new List<(int start, int len, string href)>();
                int pos = 0;
                foreach (Match m in matches)
                {
                    text += Markup.Strip(markup.Substring(pos, m.Index - pos));
                    var linkText = Markup.Strip(m.Groups[2].Value);
                    links.Add((text.Length, linkText.Length, m.Groups[1].Value));
                    text += linkText;
                    pos = m.Index + m.Length;
                }
                text += Markup.Strip(markup.Substring(pos));
                var ll = new LinkLabel { Text = text, AutoSize = true, MaximumSize = new Size(320, 0), Font = bold ? new Font(Font, FontStyle.Bold) : Font };
                ll.Links.Clear();
                foreach (var (start, len, href) in links) ll.Links.Add(start, Math.Max(1, len), href);
                ll.LinkClicked += (s, e) => owner.LinkClicked(e.Link.LinkData as string);
                panel.Controls.Add(ll);
            }
        }
    }

    // ------------------------------------------------------------------ StyleManager

    /// <summary>Global style settings (cosmetic).</summary>
    public class StyleManager : Component
    {
        public StyleManager() { }
        public StyleManager(IContainer container) : this() { container?.Add(this); }
        public eStyle ManagerStyle { get; set; }
        public Metro.ColorTables.MetroColorGeneratorParameters MetroColorParameters { get; set; }
        /// <summary>
        /// Setting Style here only stores the value; in DotNetBar it changes the look of every
        /// control that follows the style manager.
        /// </summary>
        public static eStyle Style { get; set; }
    }
}
