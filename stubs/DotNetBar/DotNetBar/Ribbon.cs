// Stand-in for DevComponents DotNetBar written for this project: RibbonForm, RibbonControl with its
// tabs and panels, RibbonBar, and the merging of MDI children's RibbonBarMergeContainers.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>A form meant to host a RibbonControl; a plain WinForms Form here.</summary>
    public class RibbonForm : Form
    {
        /// <summary>
        /// DotNetBar's RibbonForm uses EnableGlass to ask Windows for glass on the form frame where
        /// that is available. This stub only stores the value; the form stays a plain WinForms
        /// Form.
        /// </summary>
        public bool EnableGlass { get; set; }
        public Color BorderColor { get; set; }
    }

    /// <summary>Panel shown under a ribbon tab; hosts RibbonBars.</summary>
    public class RibbonPanel : Panel
    {
        public eDotNetBarStyle ColorSchemeStyle { get; set; } = eDotNetBarStyle.StyleManagerControlled;
        public ElementStyle Style { get; } = new ElementStyle();
        public ElementStyle StyleMouseDown { get; } = new ElementStyle();
        public ElementStyle StyleMouseOver { get; } = new ElementStyle();
        public bool AntiAlias { get; set; }
        public bool CanvasColor { get; set; }

        /// <summary>The tab that shows this panel.</summary>
        [Browsable(false)]
        public RibbonTabItem RibbonTabItem { get; internal set; }

        /// <summary>
        /// Ribbon bars size themselves to their items: from the left, a bar docked left or placed
        /// on the panel is widened until all its items show as long as all bars still fit the
        /// panel's width (placed bars move along); the others keep their designed widths and show
        /// the rest of their items in the overflow menu.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            var bars = Controls.OfType<RibbonBar>().Where(b => (b.Dock == DockStyle.Left || b.Dock == DockStyle.None) && b.OwnVisible)
                .OrderBy(b => b.Dock == DockStyle.Left ? Controls.Count - Controls.GetChildIndex(b) : b.DesignWidth < 0 ? b.Left : b.DesignLeft).ToList();
            foreach (var bar in bars)
                if (bar.DesignWidth < 0) { bar.DesignWidth = bar.Width; bar.DesignLeft = bar.Left; }
            int total = bars.Sum(b => b.DesignWidth + 2);
            int next = int.MinValue;
            foreach (var bar in bars)
            {
                int width = bar.DesignWidth, extra = bar.ItemsWidth() - bar.DesignWidth;
                if (extra > 0 && total + extra <= ClientSize.Width)
                {
                    width += extra;
                    total += extra;
                }
                if (bar.Width != width) bar.Width = width;
                if (bar.Dock == DockStyle.None)
                {
                    bar.Left = Math.Max(bar.DesignLeft, next);
                    next = bar.Right + 2;
                }
            }
            base.OnLayout(levent);
        }
    }

    /// <summary>A panel on an MDI child that the parent's ribbon shows as its own tab while the child is active.</summary>
    public class RibbonBarMergeContainer : RibbonPanel
    {
        public string MergeRibbonGroupName { get; set; } = "";
        public int MergeRibbonTabItemIndex { get; set; } = -1;
        public string RibbonTabText { get; set; } = "";
        public bool AutoActivateTab { get; set; } = true;
        public bool AllowMerge { get; set; } = true;
    }

    public enum eRibbonTabColor { Default, Magenta, Green, Orange }
    public enum eRibbonTabGroupColor { Default, Magenta, Green, Orange, Blue }

    /// <summary>A tab of the RibbonControl; selecting it shows its Panel.</summary>
    public class RibbonTabItem : ButtonItem
    {
        private RibbonPanel panel;
        public RibbonTabItem() { }
        public RibbonTabItem(string name, string text) : base(name, text) { }

        public RibbonPanel Panel
        {
            get => panel;
            set
            {
                panel = value;
                if (value != null) value.RibbonTabItem = this;
                Ribbon?.UpdatePanels();
            }
        }
        public RibbonTabItemGroup Group { get; set; }
        public eRibbonTabColor ColorTable { get; set; }
        internal bool IsMerged;

        /// <summary>The ribbon showing this tab, if any.</summary>
        [Browsable(false)]
        public RibbonControl Ribbon => ContainerControl as RibbonControl;

        public override bool Checked
        {
            get => base.Checked;
            set
            {
                var r = Ribbon;
                if (value && r != null) { r.SelectTab(this); return; }
                base.Checked = value;
            }
        }

        internal void SetCheckedInternal(bool value) => base.Checked = value;

        private static Font boldFont;
        private static Font BoldFont => boldFont ?? (boldFont = new Font(SystemFonts.MenuFont, FontStyle.Bold));

        /// <summary>Makes this tab the selected one.</summary>
        public void Select() => Checked = true;

        public override void RaiseClick()
        {
            if (!Enabled) return;
            Checked = true;
            OnClick(EventArgs.Empty);
        }

        internal override ToolStripItem CreateView(ViewKind kind)
        {
            var b = new ToolStripButton();
            b.Click += (s, e) => RaiseClick();
            b.DoubleClickEnabled = true;
            b.DoubleClick += (s, e) => { var r = Ribbon; if (r != null) r.Expanded = !r.Expanded; };
            return b;
        }

        internal override void ApplyState(ToolStripItem v)
        {
            base.ApplyState(v);
            v.Font = Checked ? BoldFont : SystemFonts.MenuFont;
        }
    }

    /// <summary>Contextual group of ribbon tabs (cosmetic title).</summary>
    [ToolboxItem(false), DesignTimeVisible(false)]
    public class RibbonTabItemGroup : Component
    {
        public string GroupTitle { get; set; } = "";
        public string Name { get; set; } = "";
        public ElementStyle Style { get; } = new ElementStyle();
        public eRibbonTabGroupColor Color { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class RibbonTabGroupsCollection : Collection<RibbonTabItemGroup>
    {
        public void AddRange(RibbonTabItemGroup[] groups) { foreach (var g in groups) Add(g); }
    }

    /// <summary>
    /// The ribbon: a strip with the application button, quick-access items and the tabs
    /// (RibbonTabItem); under it the selected tab's RibbonPanel. While an MDI child of the hosting
    /// form is active, every RibbonBarMergeContainer on it becomes an extra tab whose text is its
    /// RibbonTabText; the first tab is named "&lt;form name&gt;.MergeRibbon", the next ones get
    /// their number after that (2, 3, ...).
    /// </summary>
    public class RibbonControl : Control
    {
        private readonly ToolStrip strip;
        private readonly StripBinder binder;
        private bool expanded = true;
        private int expandedHeight;
        private RibbonTabItem selected;
        private Form hostForm;
        private MdiClient mdiClient;
        private bool activatePending;
        private Form activeChild;
        private Form mergedForm;
        private readonly List<MergeRecord> merged = new List<MergeRecord>();
        private RibbonTabItem selectedBeforeMerge;

        private sealed class MergeRecord
        {
            public RibbonBarMergeContainer Container;
            public RibbonTabItem Tab;
            public Control OriginalParent;
            public DockStyle OriginalDock;
            public Point OriginalLocation;
            public Size OriginalSize;
        }

        public RibbonControl()
        {
            strip = new ToolStrip
            {
                Dock = DockStyle.Top,
                GripStyle = ToolStripGripStyle.Hidden,
                RenderMode = ToolStripRenderMode.System,
                Stretch = true,
                CanOverflow = true,
                Name = "RibbonTabStrip"
            };
            binder = new StripBinder(this, strip, FillStrip);
            Items = new SubItemsCollection(binder);
            QuickToolbarItems = new SubItemsCollection(binder);
            Controls.Add(strip);
            Size = new Size(400, 150);
        }

        public SubItemsCollection Items { get; }
        public SubItemsCollection QuickToolbarItems { get; }
        public RibbonTabGroupsCollection TabGroups { get; } = new RibbonTabGroupsCollection();
        public RibbonLocalization SystemText { get; } = new RibbonLocalization();
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        /// <summary>
        /// In DotNetBar, setting CaptionVisible to true makes the ribbon draw the form's caption
        /// together with the quick access toolbar. This stub's RibbonControl only stores the flag
        /// and draws no caption. Quick access items go into the tab strip ahead of the tabs
        /// instead.
        /// </summary>
        public bool CaptionVisible { get; set; }
        /// <summary>
        /// This stub shows no key tips. KeyTipsFont is only stored, whereas DotNetBar draws key
        /// tips in this font when the user presses Alt. Here only the items' Shortcuts are handled,
        /// through the host form's KeyDown.
        /// </summary>
        public Font KeyTipsFont { get; set; }
        public eDotNetBarStyle Style { get; set; } = eDotNetBarStyle.StyleManagerControlled;
        public int TabGroupHeight { get; set; }
        public bool TabGroupsVisible { get; set; }
        public bool CanCustomize { get; set; } = true;
        public string LicenseKey { get; set; }

        public event EventHandler SelectedRibbonTabChanged;

        /// <summary>The selected tab; setting it selects the tab.</summary>
        [Browsable(false)]
        public RibbonTabItem SelectedRibbonTabItem
        {
            get => selected;
            set { if (value != null) SelectTab(value); }
        }

        /// <summary>True when the panels are shown; false leaves only the tab strip.</summary>
        public bool Expanded
        {
            get => expanded;
            set
            {
                if (expanded == value) return;
                if (!value) expandedHeight = Height;
                expanded = value;
                UpdatePanels();
                if (!value) Height = strip.Height + Padding.Vertical + 2;
                else if (expandedHeight > 0) Height = expandedHeight;
            }
        }

        internal void SelectTab(RibbonTabItem tab)
        {
            if (tab == null) return;
            bool changed = selected != tab;
            selected = tab;
            foreach (var t in Items.OfType<RibbonTabItem>()) t.SetCheckedInternal(t == tab);
            UpdatePanels();
            if (changed) SelectedRibbonTabChanged?.Invoke(this, EventArgs.Empty);
        }

        internal void UpdatePanels()
        {
            var tabs = Items.OfType<RibbonTabItem>().ToList();
            if (selected == null || !Items.Contains(selected))
            {
                selected = tabs.FirstOrDefault(t => t.Checked && t.Visible);
            }
            foreach (var t in tabs)
            {
                if (t.Panel == null) continue;
                if (t.Panel.Parent != this && (t.IsMerged || t.Panel.Parent == null)) Controls.Add(t.Panel);
                bool show = expanded && t == selected;
                if (show) { t.Panel.Dock = DockStyle.Fill; t.Panel.BringToFront(); }
                t.Panel.Visible = show;
            }
        }

        private void FillStrip(ToolStripItemCollection target)
        {
            var app = Items.OfType<ApplicationButton>().ToList();
            ItemBuilder.AddViews(target, app, ViewKind.Bar);
            if (QuickToolbarItems.Count > 0)
            {
                int before = target.Count;
                ItemBuilder.AddViews(target, QuickToolbarItems.Where(i => !(i is ApplicationButton) && !app.Contains(i)), ViewKind.Bar);
                if (target.Count > before) target.Add(ItemBuilder.Keep(new ToolStripSeparator()));
            }
            ItemBuilder.AddViews(target, Items.OfType<RibbonTabItem>(), ViewKind.Bar);
            int start = target.Count;
            ItemBuilder.AddViews(target, Items.Where(i => !(i is RibbonTabItem) && !(i is ApplicationButton)), ViewKind.Bar);
            for (int i = target.Count - 1; i >= start; i--) target[i].Alignment = ToolStripItemAlignment.Right;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (selected == null)
            {
                var first = Items.OfType<RibbonTabItem>().FirstOrDefault(t => t.Checked && t.Visible)
                            ?? Items.OfType<RibbonTabItem>().FirstOrDefault(t => t.Visible);
                if (first != null) SelectTab(first);
            }
            else UpdatePanels();
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // The tab strip must be docked first (last in z-order) so that Fill panels sit below it.
            if (e.Control != strip) strip.SendToBack();
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            HookForm();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            HookForm();
        }

        private void HookForm()
        {
            var f = FindForm();
            if (f == hostForm) return;
            if (hostForm != null)
            {
                hostForm.MdiChildActivate -= HostMdiChildActivate;
                hostForm.KeyDown -= HostKeyDown;
            }
            hostForm = f;
            if (hostForm != null)
            {
                hostForm.MdiChildActivate += HostMdiChildActivate;
                hostForm.KeyDown += HostKeyDown;
            }
        }

        /// <summary>
        /// An MDI child brought to the front becomes the active one, as on Windows (mono only
        /// reorders the children): it is activated, so its containers are merged. One call is
        /// pending at a time and it takes the front child when it runs, because activating a
        /// child next to a maximized one lays the client out again.
        /// </summary>
        private void MdiClientLayout(object sender, LayoutEventArgs e)
        {
            if (activatePending || FrontChild() == null || !IsHandleCreated) return;
            activatePending = true;
            BeginInvoke(new MethodInvoker(() =>
            {
                activatePending = false;
                FrontChild()?.Activate();
            }));
        }

        /// <summary>The visible MDI child in front when it is not the active one, else null.</summary>
        private Form FrontChild()
        {
            var top = mdiClient.Controls.Count > 0 ? mdiClient.Controls[0] as Form : null;
            return top == null || top == activeChild || top.IsDisposed || !top.Visible ? null : top;
        }

        /// <summary>Keyboard shortcuts of the ribbon's items (tabs select, buttons click / open).</summary>
        private void HostKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Handled || e.KeyData == Keys.None) return;
            foreach (var item in Items.ToArray().Concat(QuickToolbarItems.ToArray()))
            {
                if (!item.Enabled || !item.Visible || !item.Shortcuts.Any(sc => (Keys)sc == e.KeyData)) continue;
                if (item is RibbonTabItem tab) tab.Select();
                else if (item is ButtonItem b && b.HasMenu && b.AutoExpandOnClick) b.Expand();
                else item.RaiseClick();
                e.Handled = true;
                e.SuppressKeyPress = true;
                return;
            }
        }

        private void HostMdiChildActivate(object sender, EventArgs e)
        {
            var child = hostForm?.ActiveMdiChild;
            if (child != null && (child.IsDisposed || child.Disposing)) child = null;
            activeChild = child;
            if (mdiClient == null && hostForm != null)
            {
                mdiClient = hostForm.Controls.OfType<MdiClient>().FirstOrDefault();
                if (mdiClient != null) mdiClient.Layout += MdiClientLayout;
            }
            if (child == mergedForm) return;
            UnmergeRibbon();
            if (child != null) MergeRibbon(child);
        }

        /// <summary>Shows the RibbonBarMergeContainers of <paramref name="form"/> as tabs.</summary>
        public void MergeRibbon(Form form)
        {
            if (form == null || mergedForm == form) return;
            UnmergeRibbon();
            var containers = new List<RibbonBarMergeContainer>();
            FindContainers(form, containers);
            if (containers.Count == 0) return;
            mergedForm = form;
            form.FormClosed += MergedFormClosed;
            form.Disposed += MergedFormClosed;
            form.VisibleChanged += MergedFormVisibleChanged;
            selectedBeforeMerge = selected;
            RibbonTabItem activate = null;
            foreach (var c in containers.OrderBy(c => c.MergeRibbonTabItemIndex))
            {
                if (!c.AllowMerge) continue;
                var rec = new MergeRecord
                {
                    Container = c,
                    OriginalParent = c.Parent,
                    OriginalDock = c.Dock,
                    OriginalLocation = c.Location,
                    OriginalSize = c.Size
                };
                string name = form.Name + ".MergeRibbon" + (merged.Count > 0 ? (merged.Count + 1).ToString() : "");
                var tab = new RibbonTabItem(name, string.IsNullOrEmpty(c.RibbonTabText) ? c.Name : c.RibbonTabText) { IsMerged = true };
                rec.Tab = tab;
                merged.Add(rec);
                c.Visible = false;
                Controls.Add(c);
                c.Dock = DockStyle.Fill;
                tab.Panel = c;
                Items.Add(tab);
                if (c.AutoActivateTab && activate == null) activate = tab;
            }
            binder.ItemsChanged();
            if (activate != null) SelectTab(activate);
            else UpdatePanels();
        }

        /// <summary>Removes the merged tabs and gives the containers back to their form.</summary>
        public void UnmergeRibbon()
        {
            if (mergedForm == null) return;
            var form = mergedForm;
            mergedForm = null;
            form.FormClosed -= MergedFormClosed;
            form.Disposed -= MergedFormClosed;
            form.VisibleChanged -= MergedFormVisibleChanged;
            bool wasSelected = merged.Any(m => m.Tab == selected);
            foreach (var rec in merged)
            {
                Items.Remove(rec.Tab);
                rec.Container.Visible = false;
                rec.Container.RibbonTabItem = null;
                if (IsDisposed || Disposing) continue;
                Controls.Remove(rec.Container);
                rec.Container.Dock = rec.OriginalDock;
                if (rec.OriginalParent != null && !rec.OriginalParent.IsDisposed)
                {
                    rec.OriginalParent.Controls.Add(rec.Container);
                    rec.Container.Location = rec.OriginalLocation;
                    rec.Container.Size = rec.OriginalSize;
                }
            }
            merged.Clear();
            if (wasSelected)
            {
                var back = selectedBeforeMerge != null && Items.Contains(selectedBeforeMerge) ? selectedBeforeMerge
                    : Items.OfType<RibbonTabItem>().FirstOrDefault(t => t.Visible);
                selected = null;
                if (back != null) SelectTab(back);
            }
            else UpdatePanels();
            binder.ItemsChanged();
        }

        private void MergedFormClosed(object sender, EventArgs e)
        {
            if (sender == mergedForm) UnmergeRibbon();
        }

        private void MergedFormVisibleChanged(object sender, EventArgs e)
        {
            if (sender is Form f && f == mergedForm && !f.Visible) UnmergeRibbon();
        }

        private static void FindContainers(Control parent, List<RibbonBarMergeContainer> found)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is RibbonBarMergeContainer m) found.Add(m);
                else FindContainers(c, found);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && hostForm != null) hostForm.MdiChildActivate -= HostMdiChildActivate;
            if (disposing && mdiClient != null) mdiClient.Layout -= MdiClientLayout;
            base.Dispose(disposing);
        }
    }

    /// <summary>A titled group of items on a ribbon panel, shown as a tool strip.</summary>
    public class RibbonBar : Control
    {
        private readonly ToolStrip strip;
        private readonly Label title;
        private readonly StripBinder binder;

        public RibbonBar()
        {
            strip = new ToolStrip
            {
                Dock = DockStyle.Fill,
                GripStyle = ToolStripGripStyle.Hidden,
                RenderMode = ToolStripRenderMode.System,
                LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow,
                CanOverflow = true,
                AutoSize = false,
                Name = "RibbonBarStrip"
            };
            title = new Label { Dock = DockStyle.Bottom, Height = 16, TextAlign = ContentAlignment.MiddleCenter, AutoEllipsis = true };
            binder = new StripBinder(this, strip, t => ItemBuilder.AddViews(t, Items, ViewKind.Bar));
            Items = new SubItemsCollection(binder);
            Controls.Add(strip);
            Controls.Add(title);
            Size = new Size(200, 86);
        }

        public SubItemsCollection Items { get; }
        public ElementStyle TitleStyle { get; } = new ElementStyle();
        public ElementStyle TitleStyleMouseOver { get; } = new ElementStyle();
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public ElementStyle BackgroundMouseOverStyle { get; } = new ElementStyle();
        public bool ContainerControlProcessDialogKey { get; set; }
        public bool DragDropSupport { get; set; }
        public bool AutoOverflowEnabled { get; set; } = true;
        public string LicenseKey { get; set; }
        public eDotNetBarStyle Style { get; set; } = eDotNetBarStyle.StyleManagerControlled;
        public eOrientation HorizontalItemAlignment { get; set; }
        public eOrientation LayoutOrientation { get; set; }

        public override string Text
        {
            get => base.Text;
            set { base.Text = value; if (title != null) title.Text = Markup.Strip(value); }
        }

        /// <summary>Width given by the designer, before the panel widened the bar.</summary>
        internal int DesignWidth = -1;

        /// <summary>Position given by the designer, before the panel moved the bar.</summary>
        internal int DesignLeft;

        /// <summary>The bar's own Visible setting (Visible is also false while a parent is hidden).</summary>
        internal bool OwnVisible { get; private set; } = true;

        protected override void SetVisibleCore(bool value)
        {
            OwnVisible = value;
            base.SetVisibleCore(value);
        }

        /// <summary>Width that shows every item of the bar on one row.</summary>
        internal int ItemsWidth()
        {
            int width = strip.Padding.Horizontal + 8;
            foreach (ToolStripItem v in strip.Items)
                if (v.Available) width += v.GetPreferredSize(Size.Empty).Width + v.Margin.Horizontal;
            return width;
        }
    }
}
