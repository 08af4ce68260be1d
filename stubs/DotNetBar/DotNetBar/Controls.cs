// Stand-in for DevComponents DotNetBar written for this project: simple controls (PanelEx, ButtonX,
// LabelX), ItemPanel and the SuperTabControl family.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>A panel with DotNetBar style objects (cosmetic).</summary>
    public class PanelEx : Panel
    {
        /// <summary>
        /// These styling properties are only stored; nothing in this stub paints from them, whereas
        /// DotNetBar's PanelEx draws its background and border from Style and its colors.
        /// </summary>
        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; } = eDotNetBarStyle.StyleManagerControlled;
        public Color DisabledBackColor { get; set; } = Color.Empty;
        public ItemStyle Style { get; } = new ItemStyle();
        public ItemStyle StyleMouseDown { get; } = new ItemStyle();
        public ItemStyle StyleMouseOver { get; } = new ItemStyle();
        public bool ThemeAware { get; set; }
        public bool AntiAlias { get; set; }
    }

    /// <summary>A button; markup in Text is stripped; with SubItems a drop-down arrow on the right opens them.</summary>
    public class ButtonX : Button, IItemHost
    {
        private string markup = "";
        private bool arrowDown;

        public ButtonX()
        {
            SubItems = new SubItemsCollection(this);
        }

        public eButtonColor ColorTable { get; set; }
        public int ImageTextSpacing { get; set; }
        public eDotNetBarStyle Style { get; set; } = eDotNetBarStyle.StyleManagerControlled;
        public eButtonTextAlignment TextAlignment { get; set; }
        public eImagePosition ImagePosition { get; set; }
        public eButtonStyle ButtonStyle { get; set; }
        public bool AutoExpandOnClick { get; set; }
        public int SubItemsExpandWidth { get; set; } = 14;
        public bool Checked { get; set; }
        public bool AutoCheckOnClick { get; set; }
        public string OptionGroup { get; set; }
        public eShape Shape { get; set; }
        public SubItemsCollection SubItems { get; }
        public event DotNetBarManager.PopupOpenEventHandler PopupOpen;

        /// <summary>The text without markup (what the button shows).</summary>
        public override string Text
        {
            // The getter returns the text with markup stripped, so markup that was set cannot be
            // read back, unlike DotNetBar's ButtonX, which keeps the text as set and can render
            // its markup.
            get => base.Text;
            set { markup = value ?? ""; base.Text = Markup.Strip(markup); }
        }

        Control IItemHost.HostControl => this;
        void IItemHost.ItemsChanged() => Invalidate();

        private Rectangle ArrowRect => SubItems.Count > 0 ? new Rectangle(Width - SubItemsExpandWidth - 2, 0, SubItemsExpandWidth + 2, Height) : Rectangle.Empty;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            arrowDown = e.Button == MouseButtons.Left && (AutoExpandOnClick && SubItems.Count > 0 || ArrowRect.Contains(e.Location));
            base.OnMouseDown(e);
        }

        protected override void OnClick(EventArgs e)
        {
            if (arrowDown)
            {
                arrowDown = false;
                ShowSubItems();
                return;
            }
            if (AutoCheckOnClick) Checked = !Checked;
            base.OnClick(e);
        }

        /// <summary>Opens the SubItems menu below the button.</summary>
        public void ShowSubItems()
        {
            if (SubItems.Count == 0) return;
            var e = new PopupOpenEventArgs();
            PopupOpen?.Invoke(this, e);
            if (e.Cancel) return;
            if (lastMenu != null)
            {
                ItemBuilder.Release(lastMenu.Items);
                lastMenu.Items.Clear();
            }
            lastMenu = ItemBuilder.Keep(new ContextMenuStrip());
            ItemBuilder.AddViews(lastMenu.Items, SubItems, ViewKind.Menu);
            lastMenu.Show(this, new Point(0, Height));
        }

        private ContextMenuStrip lastMenu;

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            if (SubItems.Count > 0)
            {
                var r = ArrowRect;
                int cx = r.X + r.Width / 2, cy = r.Y + r.Height / 2;
                pevent.Graphics.FillPolygon(SystemBrushes.ControlText, new[] { new Point(cx - 3, cy - 1), new Point(cx + 4, cy - 1), new Point(cx, cy + 3) });
                pevent.Graphics.DrawLine(SystemPens.ControlDark, r.X, 4, r.X, Height - 5);
            }
        }
    }

    public enum eShape { Default, Rounded, Elliptical }

    /// <summary>A label; DotNetBar markup in Text is shown as plain text (tags removed).</summary>
    public class LabelX : Label
    {
        private string raw = "";

        public LabelX()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public StringAlignment TextLineAlignment { get; set; } = StringAlignment.Center;
        public bool WordWrap { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public eImagePosition ImagePosition { get; set; }
        public bool PaddingLeft { get; set; }
        public Color SingleLineColor { get; set; }
        public eBorderSide BorderSide { get; set; }
        public eBorderType BorderType { get; set; }

        /// <summary>The text as set (may contain markup); the label shows it without tags.</summary>
        public override string Text
        {
            get => raw;
            set
            {
                raw = value ?? "";
                base.Text = Markup.Strip(raw);
                Invalidate();
            }
        }

        /// <summary>The text as shown.</summary>
        [Browsable(false)]
        public string PlainText => Markup.Strip(raw);

        protected override void OnPaint(PaintEventArgs e)
        {
            var text = PlainText;
            // Bold is the only formatting honoured, and only when the whole text sits inside one
            // pair of b tags; partial bold and every other tag are dropped, whereas DotNetBar's
            // LabelX renders its markup.
            bool bold = raw.TrimStart().StartsWith("<b>", StringComparison.OrdinalIgnoreCase) && raw.TrimEnd().EndsWith("</b>", StringComparison.OrdinalIgnoreCase);
            var font = bold ? new Font(Font, FontStyle.Bold) : Font;
            var flags = TextFormatFlags.NoPrefix;
            bool multi = WordWrap || text.Contains("\n");
            if (multi) flags |= TextFormatFlags.WordBreak; else flags |= TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis;
            switch (TextAlign)
            {
                case ContentAlignment.TopCenter: case ContentAlignment.MiddleCenter: case ContentAlignment.BottomCenter: flags |= TextFormatFlags.HorizontalCenter; break;
                case ContentAlignment.TopRight: case ContentAlignment.MiddleRight: case ContentAlignment.BottomRight: flags |= TextFormatFlags.Right; break;
            }
            switch (TextLineAlignment)
            {
                case StringAlignment.Near: flags |= TextFormatFlags.Top; break;
                case StringAlignment.Far: flags |= TextFormatFlags.Bottom; break;
                default: flags |= TextFormatFlags.VerticalCenter; break;
            }
            var r = new Rectangle(Padding.Left, Padding.Top, Width - Padding.Horizontal, Height - Padding.Vertical);
            if (Image != null)
            {
                e.Graphics.DrawImage(Image, r.X, r.Y + (r.Height - Image.Height) / 2, Image.Width, Image.Height);
                r.X += Image.Width + 2; r.Width -= Image.Width + 2;
            }
            TextRenderer.DrawText(e.Graphics, text, font, r, Enabled ? ForeColor : SystemColors.GrayText, flags);
            if (bold) font.Dispose();
        }
    }

    /// <summary>A scrollable list of items (e.g. recent projects). Clicking selects (checks) an item.</summary>
    public class ItemPanel : Control, IItemHost
    {
        private readonly ListBox list;
        private ButtonItem selected;
        private bool syncing;

        public ItemPanel()
        {
            list = new ListBox
            {
                Dock = DockStyle.Fill,
                DrawMode = DrawMode.OwnerDrawVariable,
                IntegralHeight = false,
                BorderStyle = BorderStyle.None,
                Name = "ItemPanelList"
            };
            list.MeasureItem += OnMeasureItem;
            list.DrawItem += OnDrawItem;
            list.SelectedIndexChanged += (s, e) =>
            {
                if (syncing) return;
                if (list.SelectedItem is ButtonItem b) Select(b, true);
                else SyncList();
            };
            list.DoubleClick += (s, e) => { if (list.SelectedItem is BaseItem b) b.RaiseDoubleClick(); };
            list.MouseUp += (s, e) =>
            {
                if (e.Button != MouseButtons.Left) return;
                int i = list.IndexFromPoint(e.Location);
                if (i >= 0 && list.Items[i] is BaseItem b) b.RaiseClick();
            };
            Controls.Add(list);
            Items = new SubItemsCollection(this);
            Size = new Size(200, 150);
        }

        public SubItemsCollection Items { get; }
        private Font boldFont;
        private Font BoldFont => boldFont ?? (boldFont = new Font(Font, FontStyle.Bold));
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public bool ContainerControlProcessDialogKey { get; set; }
        public bool DragDropSupport { get; set; }
        /// <summary>
        /// LayoutOrientation, MultiLine and Style are stored but ignored, because items always
        /// stack vertically in a ListBox; DotNetBar's ItemPanel lays its items out according to
        /// these settings.
        /// </summary>
        public eOrientation LayoutOrientation { get; set; }
        public string LicenseKey { get; set; }
        public bool MultiLine { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public bool AutoScroll { get; set; } = true;

        /// <summary>The selected (checked) item, or null.</summary>
        [Browsable(false)]
        public BaseItem SelectedItem
        {
            get => selected;
            set
            {
                if (value is ButtonItem b) Select(b, false);
                else if (value == null) { if (selected != null) selected.Checked = false; selected = null; SyncList(); }
            }
        }

        /// <summary>Raised when an item is clicked (sender = the item).</summary>
        public event EventHandler ItemClick;

        Control IItemHost.HostControl => this;

        void IItemHost.ItemsChanged()
        {
            if (selected != null && !Items.Contains(selected)) selected = null;
            foreach (var i in Items)
            {
                i.Click -= ItemClicked;
                i.Click += ItemClicked;
            }
            syncing = true;
            try
            {
                list.BeginUpdate();
                list.Items.Clear();
                foreach (var i in Items) if (i.Visible) list.Items.Add(i);
                list.EndUpdate();
            }
            finally { syncing = false; }
            SyncList();
        }

        private void ItemClicked(object sender, EventArgs e)
        {
            if (sender is ButtonItem b && Items.Contains(b)) Select(b, false);
            ItemClick?.Invoke(sender, e);
        }

        private void Select(ButtonItem b, bool fromList)
        {
            if (!Items.Contains(b)) return;
            selected = b;
            if (!b.Checked && !string.IsNullOrEmpty(b.OptionGroup)) b.Checked = true;
            if (!fromList) SyncList();
            list.Invalidate();
        }

        internal void OnItemChecked(ButtonItem b)
        {
            if (Items.Contains(b)) { selected = b; SyncList(); }
        }

        private void SyncList()
        {
            syncing = true;
            try { list.SelectedIndex = selected == null ? -1 : list.Items.IndexOf(selected); }
            finally { syncing = false; }
        }

        private void OnMeasureItem(object sender, MeasureItemEventArgs e)
        {
            if (e.Index < 0 || !(list.Items[e.Index] is BaseItem item)) return;
            var text = Markup.Strip(item.Text);
            int lines = Math.Max(1, text.Split('\n').Length);
            int h = lines * (Font.Height + 1) + 8;
            if (item is ButtonItem b && b.Image != null) h = Math.Max(h, b.Image.Height + 8);
            e.ItemHeight = Math.Min(250, h);
        }

        private void OnDrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0 || !(list.Items[e.Index] is BaseItem item)) { e.DrawBackground(); return; }
            var r = e.Bounds;
            var fore = (e.State & DrawItemState.Selected) != 0 ? SystemColors.HighlightText : ForeColor;
            if (item is LabelItem li)
            {
                using (var br = new SolidBrush(li.BackColor.IsEmpty ? SystemColors.ControlLight : li.BackColor)) e.Graphics.FillRectangle(br, r);
                if (li.BorderSide != eBorderSide.None)
                    using (var pen = new Pen(li.SingleLineColor.IsEmpty ? SystemColors.ControlDark : li.SingleLineColor))
                        e.Graphics.DrawLine(pen, r.Left, r.Bottom - 1, r.Right, r.Bottom - 1);
                TextRenderer.DrawText(e.Graphics, Markup.Strip(item.Text), BoldFont, new Rectangle(r.X + 4 + li.PaddingLeft, r.Y, r.Width - 8, r.Height),
                    li.ForeColor.IsEmpty ? ForeColor : li.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
                return;
            }
            e.DrawBackground();
            int x = r.X + 4;
            if (item is ButtonItem b && b.Image != null)
            {
                e.Graphics.DrawImage(b.Image, x, r.Y + 4, b.Image.Width, b.Image.Height);
                x += b.Image.Width + 6;
            }
            TextRenderer.DrawText(e.Graphics, Markup.Strip(item.Text), Font, new Rectangle(x, r.Y + 4, r.Right - x - 2, r.Height - 8),
                fore, TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix);
            e.DrawFocusRectangle();
        }
    }

    // ------------------------------------------------------------------ SuperTabControl

    /// <summary>A tab of a SuperTabControl; AttachedControl is the panel it shows.</summary>
    public class SuperTabItem : BaseItem
    {
        private SuperTabControlPanel attached;
        private Image image;
        public SuperTabItem() { }

        public SuperTabControlPanel AttachedControl
        {
            get => attached;
            set { attached = value; if (value != null && value.TabItem != this) value.TabItem = this; TabControl?.UpdatePanels(); }
        }
        public Image Image { get => image; set { image = value; UpdateViews(); } }
        public eTabStripAlignment TabAlignment { get; set; }

        [Browsable(false)]
        public SuperTabControl TabControl => ContainerControl as SuperTabControl;

        [Browsable(false)]
        public bool IsSelected => TabControl?.SelectedTab == this;

        public override bool Visible
        {
            get => base.Visible;
            set { if (base.Visible == value) return; base.Visible = value; TabControl?.OnTabVisibilityChanged(this); }
        }

        public override bool Enabled
        {
            get => base.Enabled;
            set { if (base.Enabled == value) return; base.Enabled = value; TabControl?.UpdatePanels(); }
        }

        public override void RaiseClick()
        {
            if (!Enabled) return;
            var tc = TabControl;
            if (tc != null) tc.SelectTab(this, eEventSource.Mouse);
            OnClick(EventArgs.Empty);
        }

        internal override ToolStripItem CreateView(ViewKind kind)
        {
            var b = new ToolStripButton();
            b.Click += (s, e) => RaiseClick();
            return b;
        }

        internal override void ApplyState(ToolStripItem v)
        {
            base.ApplyState(v);
            ItemBuilder.ApplyImage(v, image, eImagePosition.Left, eButtonStyle.ImageAndText);
            if (v is ToolStripButton b) b.Checked = IsSelected;
        }

        internal void RefreshViews() => UpdateViews();
    }

    /// <summary>The panel a SuperTabItem shows.</summary>
    public class SuperTabControlPanel : Panel
    {
        private SuperTabItem tabItem;
        public SuperTabItem TabItem
        {
            get => tabItem;
            set { tabItem = value; if (value != null && value.AttachedControl != this) value.AttachedControl = this; (Parent as SuperTabControl)?.UpdatePanels(); }
        }
        public ElementStyle Style { get; } = new ElementStyle();
    }

    /// <summary>The close/menu boxes of a SuperTabControl's strip (kept, not shown).</summary>
    public class SuperTabControlBox : BaseItem
    {
        public SuperTabControlBox()
        {
            MenuBox = new ButtonItem("MenuBox") { Visible = true };
            CloseBox = new ButtonItem("CloseBox") { Visible = false };
        }
        public BaseItem CloseBox { get; }
        public BaseItem MenuBox { get; }
        internal override ToolStripItem CreateView(ViewKind kind) => null;
    }

    /// <summary>Tabs (SuperTabItem) that switch the shown SuperTabControlPanel.</summary>
    public class SuperTabControl : Control, ISupportInitialize
    {
        /// <summary>
        /// BeginInit does nothing, and EndInit only refreshes which panel is shown.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { UpdatePanels(); }

        private readonly ToolStrip strip;
        private readonly StripBinder binder;
        private SuperTabItem selected;
        private eTabStripAlignment alignment;

        public SuperTabControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            strip = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden, RenderMode = ToolStripRenderMode.System, Name = "SuperTabStrip" };
            binder = new StripBinder(this, strip, t => ItemBuilder.AddViews(t, Tabs.OfType<SuperTabItem>(), ViewKind.Bar));
            Tabs = new SubItemsCollection(new TabsHost(this));
            Controls.Add(strip);
            Size = new Size(300, 200);
        }

        private sealed class TabsHost : IItemHost
        {
            private readonly SuperTabControl owner;
            public TabsHost(SuperTabControl owner) { this.owner = owner; }
            public Control HostControl => owner;
            public void ItemsChanged() { owner.binder.ItemsChanged(); owner.UpdatePanels(); }
        }

        public SubItemsCollection Tabs { get; }
        public SuperTabControlBox ControlBox { get; } = new SuperTabControlBox();
        /// <summary>
        /// ReorderTabsEnabled, the tab fonts and TabStripColor are stored but never used, because
        /// the tabs are plain ToolStrip buttons; DotNetBar's SuperTabControl uses them for dragging
        /// and drawing tabs.
        /// </summary>
        public bool ReorderTabsEnabled { get; set; }
        public Font SelectedTabFont { get; set; }
        public Font TabFont { get; set; }
        public Rendering.SuperTabColorTable TabStripColor { get; set; } = new Rendering.SuperTabColorTable();
        public bool TextAlignment { get; set; }
        public eDotNetBarStyle Style { get; set; }

        public eTabStripAlignment TabAlignment
        {
            get => alignment;
            set
            {
                alignment = value;
                switch (value)
                {
                    case eTabStripAlignment.Left: strip.Dock = DockStyle.Left; break;
                    case eTabStripAlignment.Right: strip.Dock = DockStyle.Right; break;
                    case eTabStripAlignment.Bottom: strip.Dock = DockStyle.Bottom; break;
                    default: strip.Dock = DockStyle.Top; break;
                }
                bool vertical = value == eTabStripAlignment.Left || value == eTabStripAlignment.Right;
                strip.LayoutStyle = vertical ? ToolStripLayoutStyle.VerticalStackWithOverflow : ToolStripLayoutStyle.HorizontalStackWithOverflow;
                if (vertical) strip.AutoSize = true;
            }
        }


        [Browsable(false)]
        public SuperTabItem SelectedTab
        {
            get => selected;
            set => SelectTab(value, eEventSource.Code);
        }

        [Browsable(false)]
        public int SelectedTabIndex
        {
            get => selected == null ? -1 : Tabs.IndexOf(selected);
            set { if (value >= 0 && value < Tabs.Count && Tabs[value] is SuperTabItem t) SelectTab(t, eEventSource.Code); }
        }

        /// <summary>
        /// The source is ignored and no selection events are raised, whereas DotNetBar's
        /// SuperTabControl raises SelectedTabChanging, which can cancel the change, and then
        /// SelectedTabChanged.
        /// </summary>
        internal void SelectTab(SuperTabItem tab, eEventSource source)
        {
            if (tab == null || tab == selected || !Tabs.Contains(tab)) return;
            selected = tab;
            UpdatePanels();
        }

        internal void OnTabVisibilityChanged(SuperTabItem tab)
        {
            if (!tab.Visible && tab == selected)
            {
                var next = Tabs.OfType<SuperTabItem>().FirstOrDefault(t => t.Visible && t != tab);
                if (next != null) SelectTab(next, eEventSource.Code);
            }
            UpdatePanels();
        }

        internal void UpdatePanels()
        {
            var tabs = Tabs.OfType<SuperTabItem>().ToList();
            if (selected == null || !tabs.Contains(selected)) selected = tabs.FirstOrDefault(t => t.Visible);
            foreach (var t in tabs)
            {
                var p = t.AttachedControl;
                if (p == null) continue;
                if (p.Parent != this) Controls.Add(p);
                bool show = t == selected;
                if (show) { p.Dock = DockStyle.Fill; p.BringToFront(); }
                p.Visible = show;
                t.RefreshViews();
            }
            foreach (var p in Controls.OfType<SuperTabControlPanel>())
                if (p.TabItem == null || !tabs.Contains(p.TabItem)) p.Visible = false;
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control != strip) strip.SendToBack();
            if (e.Control is SuperTabControlPanel) UpdatePanels();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            UpdatePanels();
        }
    }
}
