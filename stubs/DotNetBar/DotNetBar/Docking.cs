// Stand-in for DevComponents DotNetBar written for this project: bars, dock sites, dock windows
// (DockContainerItem + PanelDockContainer), the DotNetBarManager with a simple layout file, and
// ContextMenuBar. Docking is kept simple: a Bar sits in its DockSite, shows the selected
// DockContainerItem's control with a caption (close button) and tabs; there is no floating.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class BarClosingEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
        public eEventSource Source { get; set; }
    }

    public class DockTabClosingEventArgs : EventArgs
    {
        public DockTabClosingEventArgs(DockContainerItem item) { DockContainerItem = item; }
        public DockContainerItem DockContainerItem { get; }
        public bool Cancel { get; set; }
        public bool RemoveDockTab { get; set; }
        public eEventSource Source { get; set; }
    }

    public delegate void DockTabClosingEventHandler(object sender, DockTabClosingEventArgs e);

    /// <summary>A tab of a dock window; Control is the panel it shows.</summary>
    public class DockContainerItem : BaseItem
    {
        private Control control;
        public DockContainerItem() { }

        public Control Control
        {
            get => control;
            set { control = value; Bar?.LayoutDock(); }
        }
        public Image Image { get; set; }
        public Icon Icon { get; set; }
        public Size MinimumSize { get; set; }

        /// <summary>The Bar showing this item, or null.</summary>
        [Browsable(false)]
        public Bar Bar => ContainerControl as Bar;

        /// <summary>True when this is the bar's selected tab.</summary>
        public bool Selected
        {
            get => Bar?.SelectedDockContainerItem == this;
            set { if (value && Bar != null) Bar.SelectedDockContainerItem = this; }
        }

        private bool silent;

        public override bool Visible
        {
            get => base.Visible;
            set
            {
                if (base.Visible == value) return;
                base.Visible = value;
                if (!silent) Bar?.OnDockItemVisibilityChanged(this);
            }
        }

        internal void SetVisibleSilently(bool value)
        {
            silent = true;
            try { Visible = value; }
            finally { silent = false; }
        }

        public override string Text
        {
            get => base.Text;
            set { base.Text = value; Bar?.LayoutDock(); }
        }

        internal override ToolStripItem CreateView(ViewKind kind)
        {
            var b = new ToolStripButton();
            b.Click += (s, e) => { Selected = true; RaiseClick(); };
            return b;
        }

        internal override void ApplyState(ToolStripItem v)
        {
            base.ApplyState(v);
            if (v is ToolStripButton b) b.Checked = Selected;
        }
    }

    /// <summary>The panel a DockContainerItem shows.</summary>
    public class PanelDockContainer : Panel
    {
        /// <summary>
        /// ColorSchemeStyle, DisabledBackColor, the three ItemStyle objects and CanvasColor are
        /// only stored and never used to paint this panel, which draws as a plain WinForms Panel;
        /// DotNetBar paints the panel with them.
        /// </summary>
        public eDotNetBarStyle ColorSchemeStyle { get; set; } = eDotNetBarStyle.StyleManagerControlled;
        public Color DisabledBackColor { get; set; } = Color.Empty;
        public ItemStyle Style { get; } = new ItemStyle();
        public ItemStyle StyleMouseDown { get; } = new ItemStyle();
        public ItemStyle StyleMouseOver { get; } = new ItemStyle();
        public Color CanvasColor { get; set; }
    }

    /// <summary>Layout description of a dock site (kept; the site lays its bars out itself).</summary>
    public class DocumentBaseContainer
    {
        public Size MinimumSize { get; set; }
        public DocumentDockContainer Parent { get; internal set; }
    }

    public class DocumentBarContainer : DocumentBaseContainer
    {
        public DocumentBarContainer() { }
        public DocumentBarContainer(Bar bar, int width, int height)
        {
            Bar = bar;
            Width = width;
            Height = height;
        }
        public Bar Bar { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
    }

    public class DocumentDockContainer : DocumentBaseContainer
    {
        public DocumentDockContainer() { }
        public DocumentDockContainer(DocumentBaseContainer[] documents, eOrientation orientation)
        {
            Orientation = orientation;
            if (documents != null)
                foreach (var d in documents) { d.Parent = this; Documents.Add(d); }
        }
        public eOrientation Orientation { get; set; }
        public List<DocumentBaseContainer> Documents { get; } = new List<DocumentBaseContainer>();
    }

    /// <summary>An edge (or centre) of the form that holds docked Bars.</summary>
    public class DockSite : Control
    {
        private const int Grip = 4;
        private bool resizing;
        private Point resizeStart;
        private Size sizeAtStart;

        public DockSite()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public DocumentDockContainer DocumentDockContainer { get; set; }
        public eDotNetBarStyle Style { get; set; }

        /// <summary>The bars docked in this site.</summary>
        [Browsable(false)]
        public IEnumerable<Bar> Bars => Controls.OfType<Bar>();

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is Bar b) b.VisibleChanged += (s, a) => UpdateSiteVisibility();
            UpdateSiteVisibility();
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            UpdateSiteVisibility();
        }

        private bool IsEdge => Dock == DockStyle.Left || Dock == DockStyle.Right || Dock == DockStyle.Top || Dock == DockStyle.Bottom;

        internal void UpdateSiteVisibility()
        {
            if (DotNetBarManager.LayoutSuspended) return;
            var bars = Bars.ToList();
            if (bars.Count == 0) { PerformLayout(); return; }
            bool any = bars.Any(b => b.WantsVisible);
            if (IsEdge && Visible != any) Visible = any;
            PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            var bars = Bars.Where(b => b.WantsVisible).ToList();
            if (bars.Count == 0) return;
            Rectangle r = ClientRectangle;
            switch (Dock)
            {
                case DockStyle.Left: r.Width -= Grip; break;
                case DockStyle.Right: r.X += Grip; r.Width -= Grip; break;
                case DockStyle.Top: r.Height -= Grip; break;
                case DockStyle.Bottom: r.Y += Grip; r.Height -= Grip; break;
            }
            bool vertical = Dock == DockStyle.Left || Dock == DockStyle.Right || Dock == DockStyle.Fill
                ? (DocumentDockContainer == null || DocumentDockContainer.Orientation == eOrientation.Horizontal || bars.Count > 1)
                : false;
            if (Dock == DockStyle.Top || Dock == DockStyle.Bottom) vertical = false;
            int n = bars.Count;
            for (int i = 0; i < n; i++)
            {
                var b = bars[i];
                if (vertical)
                {
                    int h = r.Height / n;
                    b.SetBounds(r.X, r.Y + i * h, r.Width, i == n - 1 ? r.Height - i * h : h);
                }
                else
                {
                    int w = r.Width / n;
                    b.SetBounds(r.X + i * w, r.Y, i == n - 1 ? r.Width - i * w : w, r.Height);
                }
            }
        }

        private bool OnGrip(Point p)
        {
            switch (Dock)
            {
                case DockStyle.Left: return p.X >= Width - Grip;
                case DockStyle.Right: return p.X < Grip;
                case DockStyle.Top: return p.Y >= Height - Grip;
                case DockStyle.Bottom: return p.Y < Grip;
            }
            return false;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left && OnGrip(e.Location))
            {
                resizing = true;
                resizeStart = PointToScreen(e.Location);
                sizeAtStart = Size;
                Capture = true;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (resizing)
            {
                var p = PointToScreen(e.Location);
                int dx = p.X - resizeStart.X, dy = p.Y - resizeStart.Y;
                switch (Dock)
                {
                    case DockStyle.Left: Width = Math.Max(40, sizeAtStart.Width + dx); break;
                    case DockStyle.Right: Width = Math.Max(40, sizeAtStart.Width - dx); break;
                    case DockStyle.Top: Height = Math.Max(30, sizeAtStart.Height + dy); break;
                    case DockStyle.Bottom: Height = Math.Max(30, sizeAtStart.Height - dy); break;
                }
            }
            else if (OnGrip(e.Location))
                Cursor = Dock == DockStyle.Left || Dock == DockStyle.Right ? Cursors.VSplit : Cursors.HSplit;
            else Cursor = Cursors.Default;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            resizing = false;
            Capture = false;
        }
    }

    /// <summary>
    /// A bar: as a dock window (LayoutType = DockContainer) it shows a caption with a close button,
    /// the selected DockContainerItem's control and a tab strip; otherwise it is a tool/status bar
    /// showing its Items.
    /// </summary>
    public class Bar : Control, ISupportInitialize
    {
        private readonly ToolStrip strip;
        private readonly StripBinder binder;
        private readonly Panel caption;
        private readonly Label captionLabel;
        private readonly Label closeButton;
        private readonly Label autoHideButton;
        private readonly ToolStrip tabs;
        private readonly ToolStrip autoHideStrip;
        private DockContainerItem selectedItem;
        private bool autoHide;
        private eLayoutType layoutType;
        internal bool WantsVisible = true;

        public Bar()
        {
            strip = new ToolStrip
            {
                Dock = DockStyle.Fill,
                GripStyle = ToolStripGripStyle.Hidden,
                RenderMode = ToolStripRenderMode.System,
                CanOverflow = true,
                AutoSize = false,
                Name = "BarItemStrip"
            };
            binder = new StripBinder(this, strip, FillStrip);
            Items = new SubItemsCollection(binder);

            caption = new Panel { Dock = DockStyle.Top, Height = 20, Visible = false, BackColor = SystemColors.ActiveCaption };
            captionLabel = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, ForeColor = SystemColors.ActiveCaptionText, AutoEllipsis = true };
            closeButton = new Label { Dock = DockStyle.Right, Width = 18, Text = "X", TextAlign = ContentAlignment.MiddleCenter, Cursor = Cursors.Hand, Name = "BarCloseButton", ForeColor = SystemColors.ActiveCaptionText };
            closeButton.Click += (s, e) => CloseFromUser();
            autoHideButton = new Label { Dock = DockStyle.Right, Width = 18, Text = "_", TextAlign = ContentAlignment.MiddleCenter, Cursor = Cursors.Hand, Name = "BarAutoHideButton", ForeColor = SystemColors.ActiveCaptionText };
            autoHideButton.Click += (s, e) => { if (CanAutoHide) AutoHide = true; };
            caption.Controls.Add(captionLabel);
            caption.Controls.Add(autoHideButton);
            caption.Controls.Add(closeButton);

            tabs = new ToolStrip { Dock = DockStyle.Bottom, GripStyle = ToolStripGripStyle.Hidden, RenderMode = ToolStripRenderMode.System, Visible = false, Name = "BarTabStrip" };
            autoHideStrip = new ToolStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden, RenderMode = ToolStripRenderMode.System, Visible = false, Name = "BarAutoHideStrip" };

            Controls.Add(strip);
            Controls.Add(tabs);
            Controls.Add(caption);
            Controls.Add(autoHideStrip);
            Size = new Size(200, 25);
        }

        public SubItemsCollection Items { get; }

        public eLayoutType LayoutType
        {
            get => layoutType;
            set { layoutType = value; LayoutDock(); binder.ItemsChanged(); }
        }

        public bool AutoSyncBarCaption { get; set; }
        public bool CanHide { get; set; } = true;
        public bool CloseSingleTab { get; set; }
        /// <summary>
        /// GrabHandleStyle, Stretch, Style, AntiAlias, RoundCorners, the four padding values,
        /// ItemSpacing and BackgroundStyle are only stored and never read here, so they change
        /// nothing on screen; DotNetBar uses them to draw and size the bar.
        /// </summary>
        public eGrabHandleStyle GrabHandleStyle { get; set; }
        public bool Stretch { get; set; }
        public eDotNetBarStyle Style { get; set; } = eDotNetBarStyle.StyleManagerControlled;
        public bool AntiAlias { get; set; }
        public bool CanAutoHide { get; set; } = true;
        /// <summary>
        /// CanCustomize, the CanDock flags, CanMove, CanReorderTabs and CanUndock are only stored
        /// and never read here, since this stub lets no bar or tab be dragged; in DotNetBar they
        /// limit where the user may move, dock, undock or reorder bars and tabs.
        /// </summary>
        public bool CanCustomize { get; set; } = true;
        public bool CanDockBottom { get; set; } = true;
        public bool CanDockTop { get; set; } = true;
        public bool CanDockLeft { get; set; } = true;
        public bool CanDockRight { get; set; } = true;
        public bool CanDockTab { get; set; } = true;
        public bool CanDockDocument { get; set; }
        public bool CanMove { get; set; } = true;
        public bool CanReorderTabs { get; set; } = true;
        public bool CanUndock { get; set; } = true;
        public bool RoundCorners { get; set; }
        public eBarType BarType { get; set; }
        public int PaddingTop { get; set; }
        public int PaddingBottom { get; set; }
        public int PaddingLeft { get; set; }
        public int PaddingRight { get; set; }
        public int ItemSpacing { get; set; }
        public bool ShowToolTips { get; set; } = true;
        public ItemStyle BackgroundStyle { get; } = new ItemStyle();
        /// <summary>
        /// The key is only stored and nothing in this stub checks it, unlike DotNetBar, which uses
        /// it for licensing.
        /// </summary>
        public string LicenseKey { get; set; }

        /// <summary>Index of the selected dock tab.</summary>
        public int SelectedDockTab
        {
            get => selectedItem == null ? -1 : DockItems.IndexOf(selectedItem);
            set
            {
                var items = DockItems;
                if (value >= 0 && value < items.Count) SelectedDockContainerItem = items[value];
            }
        }

        private List<DockContainerItem> DockItems => Items.OfType<DockContainerItem>().ToList();

        public event DotNetBarManager.BarClosingEventHandler Closing;
        public event DockTabClosingEventHandler DockTabClosing;

        /// <summary>The dock tab whose control is shown.</summary>
        [Browsable(false)]
        public DockContainerItem SelectedDockContainerItem
        {
            get
            {
                if (selectedItem != null && (!Items.Contains(selectedItem) || !selectedItem.Visible)) selectedItem = null;
                if (selectedItem == null) selectedItem = DockItems.FirstOrDefault(i => i.Visible);
                return selectedItem;
            }
            set
            {
                if (value == null || !Items.Contains(value)) return;
                if (selectedItem == value) { LayoutDock(); return; }
                selectedItem = value;
                LayoutDock();
                foreach (var i in DockItems) i.Refresh();
            }
        }

        /// <summary>True collapses the dock window to a strip of tab buttons (it stays Visible).</summary>
        public bool AutoHide
        {
            get => autoHide;
            set
            {
                if (autoHide == value) return;
                autoHide = value;
                LayoutDock();
                (Parent as DockSite)?.PerformLayout();
                UpdateParentSize();
            }
        }

        private Size sizeBeforeAutoHide;

        private void UpdateParentSize()
        {
            if (!(Parent is DockSite site)) return;
            if (DotNetBarManager.LayoutSuspended) { DotNetBarManager.PendingSites.Add(site); return; }
            bool allHidden = site.Bars.Where(b => b.WantsVisible).All(b => b.AutoHide);
            bool horizontalEdge = site.Dock == DockStyle.Top || site.Dock == DockStyle.Bottom;
            if (allHidden && site.Bars.Any(b => b.WantsVisible))
            {
                if (sizeBeforeAutoHide.IsEmpty || (horizontalEdge ? site.Height > 40 : site.Width > 40)) sizeBeforeAutoHide = site.Size;
                if (horizontalEdge) site.Height = 30; else if (site.Dock != DockStyle.Fill) site.Width = 30;
            }
            else if (!sizeBeforeAutoHide.IsEmpty)
            {
                if (horizontalEdge) site.Height = sizeBeforeAutoHide.Height; else if (site.Dock != DockStyle.Fill) site.Width = sizeBeforeAutoHide.Width;
                sizeBeforeAutoHide = Size.Empty;
            }
        }

        public override string Text
        {
            get => base.Text;
            set { base.Text = value; LayoutDock(); }
        }

        public new bool Visible
        {
            get => base.Visible;
            set => base.Visible = value;
        }

        protected override void SetVisibleCore(bool value)
        {
            WantsVisible = value;
            base.SetVisibleCore(value);
        }

        internal void CloseFromUser()
        {
            var sel = SelectedDockContainerItem;
            var visibleItems = DockItems.Where(i => i.Visible).ToList();
            if (sel != null && CloseSingleTab && visibleItems.Count > 1)
            {
                var e = new DockTabClosingEventArgs(sel) { Source = eEventSource.Mouse };
                DockTabClosing?.Invoke(this, e);
                if (e.Cancel) return;
                sel.Visible = false;
                if (e.RemoveDockTab) Items.Remove(sel);
                return;
            }
            if (sel != null && visibleItems.Count <= 1 && DockTabClosing != null && CloseSingleTab)
            {
                var e = new DockTabClosingEventArgs(sel) { Source = eEventSource.Mouse };
                DockTabClosing?.Invoke(this, e);
                if (e.Cancel) return;
            }
            var ce = new BarClosingEventArgs { Source = eEventSource.Mouse };
            Closing?.Invoke(this, ce);
            if (ce.Cancel) return;
            foreach (var i in visibleItems) i.SetVisibleSilently(false);
            Visible = false;
            (Parent as DockSite)?.UpdateSiteVisibility();
        }

        internal void OnDockItemVisibilityChanged(DockContainerItem item)
        {
            if (item.Visible)
            {
                selectedItem = item;
                if (!WantsVisible) Visible = true;
            }
            else if (selectedItem == item) selectedItem = null;
            if (!DockItems.Any(i => i.Visible)) Visible = false;
            LayoutDock();
            (Parent as DockSite)?.UpdateSiteVisibility();
        }

        private void FillStrip(ToolStripItemCollection target)
        {
            if (layoutType == eLayoutType.DockContainer) return;
            ItemBuilder.AddViews(target, Items, ViewKind.Bar);
        }

        /// <summary>Shows the right parts for the bar's mode and selected tab.</summary>
        internal void LayoutDock()
        {
            if (tabs == null) return;
            if (layoutType != eLayoutType.DockContainer)
            {
                strip.Visible = true;
                caption.Visible = tabs.Visible = autoHideStrip.Visible = false;
                return;
            }
            strip.Visible = false;
            var items = DockItems;
            var sel = SelectedDockContainerItem;
            foreach (var i in items)
            {
                if (i.Control == null) continue;
                if (i.Control.Parent != this) Controls.Add(i.Control);
                bool show = !autoHide && i == sel;
                if (show)
                {
                    i.Control.Dock = DockStyle.Fill;
                    i.Control.BringToFront();
                }
                i.Control.Visible = show;
            }
            caption.Visible = !autoHide;
            closeButton.Visible = CanHide;
            autoHideButton.Visible = CanAutoHide;
            captionLabel.Text = Markup.Strip(sel != null && (AutoSyncBarCaption || string.IsNullOrEmpty(Text)) ? sel.Text : Text);

            ItemBuilder.Release(tabs.Items);
            tabs.Items.Clear();
            var visibleItems = items.Where(i => i.Visible).ToList();
            if (!autoHide && visibleItems.Count > 1)
            {
                foreach (var i in visibleItems) i.CreateViews(tabs.Items, ViewKind.Bar);
                tabs.Visible = true;
            }
            else tabs.Visible = false;

            autoHideStrip.Items.Clear();
            if (autoHide)
            {
                var site = Parent as DockSite;
                bool vertical = site != null && (site.Dock == DockStyle.Left || site.Dock == DockStyle.Right);
                autoHideStrip.LayoutStyle = vertical ? ToolStripLayoutStyle.VerticalStackWithOverflow : ToolStripLayoutStyle.HorizontalStackWithOverflow;
                foreach (var i in visibleItems)
                {
                    var b = ItemBuilder.Keep(new ToolStripButton(Markup.Strip(i.Text)));
                    b.Tag = null; b.TextDirection = vertical ? ToolStripTextDirection.Vertical90 : ToolStripTextDirection.Horizontal;
                    b.Click += (s, e) => { selectedItem = i; AutoHide = false; };
                    autoHideStrip.Items.Add(b);
                }
                autoHideStrip.Visible = true;
                autoHideStrip.BringToFront();
            }
            else autoHideStrip.Visible = false;
            // z-order: caption docks first (top), tabs second (bottom), content fills the rest
            caption.SendToBack();
            tabs.SendToBack();
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is PanelDockContainer && layoutType == eLayoutType.DockContainer) BeginInvokeLayout();
        }

        private void BeginInvokeLayout()
        {
            if (IsHandleCreated) BeginInvoke((MethodInvoker)LayoutDock);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            LayoutDock();
        }

        public void BeginInit() { }
        public void EndInit() { LayoutDock(); }

        internal void RecalcLayoutSizes()
        {
            LayoutDock();
            UpdateParentSize();
        }
    }

    /// <summary>Holds context menus (its Items) and attaches them to controls; never shown itself.</summary>
    public class ContextMenuBar : Bar
    {
        private readonly Dictionary<Control, BaseItem> menus = new Dictionary<Control, BaseItem>();

        public ContextMenuBar()
        {
            base.Visible = false;
        }

        protected override void SetVisibleCore(bool value) => base.SetVisibleCore(false);

        /// <summary>Shows <paramref name="menu"/>'s SubItems when <paramref name="control"/> is right-clicked.</summary>
        public void SetContextMenuEx(Control control, BaseItem menu)
        {
            if (control == null) return;
            bool known = menus.ContainsKey(control);
            if (menu == null) { menus.Remove(control); return; }
            menus[control] = menu;
            if (!known) Hook(control, control);
        }

        private void Hook(Control target, Control c)
        {
            c.MouseUp += (s, e) =>
            {
                if (e.Button != MouseButtons.Right) return;
                if (!menus.TryGetValue(target, out var menu) || menu == null) return;
                PopupMenus.Show(menu, c.PointToScreen(e.Location));
            };
            foreach (Control child in c.Controls) Hook(target, child);
            c.ControlAdded += (s, e) => Hook(target, e.Control);
        }
    }

    /// <summary>Helpers for dock windows.</summary>
    public static class BarUtilities
    {
        /// <summary>Shows or hides a dock tab (and its bar when it is the only visible one).</summary>
        public static void SetDockContainerVisible(DockContainerItem item, bool visible)
        {
            if (item == null) return;
            item.Visible = visible;
            var bar = item.Bar;
            if (bar == null) return;
            if (visible)
            {
                if (!bar.WantsVisible) bar.Visible = true;
                bar.SelectedDockContainerItem = item;
                if (bar.AutoHide) bar.AutoHide = false;
            }
            (bar.Parent as DockSite)?.UpdateSiteVisibility();
        }

        public static void SetDockContainerVisible(DockContainerItem item, bool visible, bool autoHide)
        {
            SetDockContainerVisible(item, visible);
            if (item?.Bar != null) item.Bar.AutoHide = autoHide;
        }
    }

    /// <summary>
    /// Manages the form's dock sites and bars. SuspendLayout is a bool property here (as in
    /// DotNetBar); SaveLayout/LoadLayout write and read a small text file of this stand-in's own
    /// format (one line per bar and per dock tab).
    /// </summary>
    public class DotNetBarManager : Component
    {
        public delegate void BarClosingEventHandler(object sender, BarClosingEventArgs e);
        public delegate void PopupOpenEventHandler(object sender, PopupOpenEventArgs e);

        internal static bool LayoutSuspended;
        internal static readonly HashSet<DockSite> PendingSites = new HashSet<DockSite>();
        private bool suspendLayout;
        private Form parentForm;

        public DotNetBarManager() { }
        public DotNetBarManager(IContainer container) : this() { container?.Add(this); }

        /// <summary>
        /// Only stored; no customization of bars is offered by this stub whatever the value.
        /// </summary>
        public bool AllowUserBarCustomize { get; set; } = true;
        /// <summary>
        /// Shortcuts added to this collection are never dispatched in this stub; DotNetBar's
        /// manager handles those key combinations for its form.
        /// </summary>
        public ShortcutsCollection AutoDispatchShortcuts { get; } = new ShortcutsCollection();
        public DockSite BottomDockSite { get; set; }
        public DockSite TopDockSite { get; set; }
        public DockSite LeftDockSite { get; set; }
        public DockSite RightDockSite { get; set; }
        public DockSite FillDockSite { get; set; }
        public DockSite ToolbarBottomDockSite { get; set; }
        public DockSite ToolbarTopDockSite { get; set; }
        public DockSite ToolbarLeftDockSite { get; set; }
        public DockSite ToolbarRightDockSite { get; set; }
        public bool EnableFullSizeDock { get; set; } = true;
        public string LicenseKey { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public bool ShowToolTips { get; set; } = true;

        public Form ParentForm
        {
            get => parentForm;
            set => parentForm = value;
        }

        /// <summary>While true, dock-site relayouts are postponed; setting false applies them.</summary>
        public bool SuspendLayout
        {
            get => suspendLayout;
            set
            {
                suspendLayout = value;
                LayoutSuspended = value;
                if (!value)
                {
                    foreach (var s in AllSites) s?.UpdateSiteVisibility();
                    PendingSites.Clear();
                    foreach (var b in Bars) b.RecalcLayoutSizes();
                }
            }
        }

        private IEnumerable<DockSite> AllSites => new[]
        {
            LeftDockSite, RightDockSite, TopDockSite, BottomDockSite, FillDockSite,
            ToolbarLeftDockSite, ToolbarRightDockSite, ToolbarTopDockSite, ToolbarBottomDockSite
        }.Where(s => s != null).Distinct();

        /// <summary>All bars in the manager's dock sites.</summary>
        [Browsable(false)]
        public IEnumerable<Bar> Bars => AllSites.SelectMany(s => s.Bars).Distinct().ToList();

        /// <summary>Writes the bars' state (visible, auto-hide, size, selected tab, tab visibility).</summary>
        public void SaveLayout(string fileName)
        {
            // The output is line-based text with pipe-separated fields, not the XML layout
            // DotNetBar's SaveLayout writes, so a DotNetBar layout file given to LoadLayout here
            // matches no line kind and is skipped line by line; bar positions and docking sides
            // are not recorded at all.
            var sb = new StringBuilder();
            sb.AppendLine("# DotNetBar stand-in layout v1");
            foreach (var s in AllSites)
                sb.AppendLine(string.Join("|", "site", s.Name, s.Width.ToString(CultureInfo.InvariantCulture), s.Height.ToString(CultureInfo.InvariantCulture)));
            foreach (var b in Bars)
            {
                sb.AppendLine(string.Join("|", "bar", b.Name, b.WantsVisible ? "1" : "0", b.AutoHide ? "1" : "0",
                    b.SelectedDockContainerItem?.Name ?? ""));
                foreach (var i in b.Items.OfType<DockContainerItem>())
                    sb.AppendLine(string.Join("|", "tab", b.Name, i.Name, i.Visible ? "1" : "0"));
            }
            File.WriteAllText(fileName, sb.ToString());
        }

        /// <summary>Reads a file written by <see cref="SaveLayout"/> and applies it to bars with the same names.</summary>
        public void LoadLayout(string fileName)
        {
            if (!File.Exists(fileName)) return;
            var bars = Bars.ToDictionary(b => b.Name ?? "", b => b);
            var sites = AllSites.Where(s => !string.IsNullOrEmpty(s.Name)).GroupBy(s => s.Name).ToDictionary(g => g.Key, g => g.First());
            var selections = new List<(Bar, string)>();
            foreach (var raw in File.ReadAllLines(fileName))
            {
                var line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                var p = line.Split('|');
                try
                {
                    switch (p[0])
                    {
                        case "site":
                            if (p.Length >= 4 && sites.TryGetValue(p[1], out var site))
                            {
                                int w = int.Parse(p[2], CultureInfo.InvariantCulture), h = int.Parse(p[3], CultureInfo.InvariantCulture);
                                if (site.Dock == DockStyle.Left || site.Dock == DockStyle.Right) { if (w > 30) site.Width = w; }
                                else if (site.Dock == DockStyle.Top || site.Dock == DockStyle.Bottom) { if (h > 30) site.Height = h; }
                            }
                            break;
                        case "tab":
                            if (p.Length >= 4 && bars.TryGetValue(p[1], out var tb))
                            {
                                var item = tb.Items.OfType<DockContainerItem>().FirstOrDefault(i => i.Name == p[2]);
                                if (item != null) item.Visible = p[3] == "1";
                            }
                            break;
                        case "bar":
                            if (p.Length >= 5 && bars.TryGetValue(p[1], out var bar))
                            {
                                bar.Visible = p[2] == "1";
                                bar.AutoHide = p[3] == "1";
                                selections.Add((bar, p[4]));
                            }
                            break;
                    }
                }
                catch (FormatException) { }
            }
            foreach (var (bar, sel) in selections)
            {
                var item = bar.Items.OfType<DockContainerItem>().FirstOrDefault(i => i.Name == sel && i.Visible);
                if (item != null) bar.SelectedDockContainerItem = item;
                bool anyVisible = bar.Items.OfType<DockContainerItem>().Any(i => i.Visible);
                if (bar.LayoutType == eLayoutType.DockContainer && !anyVisible) bar.Visible = false;
                bar.LayoutDock();
            }
            foreach (var s in AllSites) s.UpdateSiteVisibility();
        }

        public bool IsDisposed { get; private set; }

        protected override void Dispose(bool disposing)
        {
            IsDisposed = true;
            base.Dispose(disposing);
        }
    }
}
