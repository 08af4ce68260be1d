// Stand-in for DevComponents DotNetBar written for this project: BaseItem, the item collection and
// the plumbing that shows items as WinForms ToolStrip items in bars, ribbons and menus.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>Where an item's view is placed: on a horizontal bar or inside a drop-down menu.</summary>
    internal enum ViewKind { Bar, Menu }

    /// <summary>Something that shows a collection of items and rebuilds its views when they change.</summary>
    internal interface IItemHost
    {
        void ItemsChanged();
        Control HostControl { get; }
    }

    /// <summary>Base of all DotNetBar items (buttons, labels, containers, tabs ...).</summary>
    [ToolboxItem(false), DesignTimeVisible(false)]
    public class BaseItem : Component
    {
        private string text = "";
        private bool enabled = true;
        private bool visible = true;
        private string tooltip = "";
        private bool expanded;
        internal readonly List<ToolStripItem> Views = new List<ToolStripItem>();
        internal readonly List<ToolStripItem> GroupSeparators = new List<ToolStripItem>();
        internal SubItemsCollection ParentCollection;

        public BaseItem()
        {
            SubItems = new SubItemsCollection(this);
        }
        public BaseItem(string name) : this() { Name = name; }
        public BaseItem(string name, string text) : this(name) { Text = text; }

        public string Name { get; set; } = "";
        public object Tag { get; set; }
        public string Description { get; set; } = "";
        public bool GlobalItem { get; set; } = true;
        public bool CanCustomize { get; set; } = true;
        public bool Stretch { get; set; }
        public bool ShowSubItems { get; set; } = true;
        public eItemAlignment ItemAlignment { get; set; }
        public bool AutoCollapseOnClick { get; set; } = true;
        public Cursor Cursor { get; set; }
        public bool ThemeAware { get; set; }
        public eDotNetBarStyle Style { get; set; } = eDotNetBarStyle.StyleManagerControlled;
        public AccessibleRole AccessibleRole { get; set; }
        public string AccessibleName { get; set; }
        public string AccessibleDescription { get; set; }

        /// <summary>Keyboard shortcuts that raise this item's Click when its form has focus.</summary>
        public ShortcutsCollection Shortcuts { get; } = new ShortcutsCollection();

        /// <summary>The items shown below this one (drop-down menu, container content).</summary>
        public SubItemsCollection SubItems { get; }

        /// <summary>The item whose SubItems hold this item, or null for top-level items.</summary>
        [Browsable(false)]
        public BaseItem Parent => ParentCollection?.OwnerItem;

        public virtual string Text
        {
            get => text;
            set
            {
                value = value ?? "";
                if (text == value) return;
                text = value;
                UpdateViews();
                OnTextChanged(EventArgs.Empty);
            }
        }

        public virtual bool Enabled
        {
            get => enabled;
            set { if (enabled == value) return; enabled = value; UpdateViews(); EnabledChanged?.Invoke(this, EventArgs.Empty); }
        }

        public virtual bool Visible
        {
            get => visible;
            set { if (visible == value) return; visible = value; UpdateViews(); VisibleChanged?.Invoke(this, EventArgs.Empty); }
        }

        public string Tooltip
        {
            get => tooltip;
            set { tooltip = value ?? ""; UpdateViews(); }
        }

        public bool BeginGroup { get; set; }

        /// <summary>True while the item's drop-down is open.</summary>
        [Browsable(false)]
        public virtual bool Expanded
        {
            get => expanded;
            set
            {
                if (expanded == value) return;
                expanded = value;
                if (!value) CloseViewsDropDowns();
                OnExpandChange(EventArgs.Empty);
            }
        }

        /// <summary>The control (bar, ribbon, panel) that shows this item, if any.</summary>
        [Browsable(false)]
        public virtual object ContainerControl
        {
            get
            {
                BaseItem it = this;
                while (it != null)
                {
                    var host = it.ParentCollection?.OwnerHost;
                    if (host != null) return host.HostControl;
                    it = it.Parent;
                }
                return null;
            }
        }

        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event EventHandler ExpandChange;
        public event EventHandler TextChanged;
        public event EventHandler VisibleChanged;
        public event EventHandler EnabledChanged;
        public event EventHandler GotFocus;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        public event EventHandler MouseEnter;
        public event EventHandler MouseLeave;

        protected virtual void OnTextChanged(EventArgs e) => TextChanged?.Invoke(this, e);
        protected virtual void OnExpandChange(EventArgs e) => ExpandChange?.Invoke(this, e);
        protected virtual void OnClick(EventArgs e) => Click?.Invoke(this, e);
        protected virtual void OnDoubleClick(EventArgs e) => DoubleClick?.Invoke(this, e);
        internal void RaiseGotFocus() => GotFocus?.Invoke(this, EventArgs.Empty);
        internal void RaiseMouseDown(MouseEventArgs e) => MouseDown?.Invoke(this, e);
        internal void RaiseMouseUp(MouseEventArgs e) => MouseUp?.Invoke(this, e);
        internal void RaiseMouseEnter() => MouseEnter?.Invoke(this, EventArgs.Empty);
        internal void RaiseMouseLeave() => MouseLeave?.Invoke(this, EventArgs.Empty);

        /// <summary>Acts as if the user clicked the item (honours AutoCheckOnClick etc.).</summary>
        public virtual void RaiseClick()
        {
            if (!Enabled) return;
            OnClick(EventArgs.Empty);
        }

        /// <summary>Raises DoubleClick as if the user double-clicked the item.</summary>
        public void RaiseDoubleClick()
        {
            if (!Enabled) return;
            OnDoubleClick(EventArgs.Empty);
        }

        /// <summary>Closes any open drop-down of this item and of its parents.</summary>
        public virtual void ClosePopup()
        {
            CloseViewsDropDowns();
            PopupMenus.CloseFor(this);
            expanded = false;
        }

        public virtual void Refresh() => UpdateViews();
        public void Invalidate() { }
        public virtual void Focus()
        {
            foreach (var v in Views)
                if (v is ToolStripControlHost h && h.Control != null && h.Control.CanFocus) { h.Control.Focus(); return; }
        }

        public override string ToString() => string.IsNullOrEmpty(Text) ? Name ?? GetType().Name : Markup.Strip(Text);

        // ------------------------------------------------------------------ views

        /// <summary>True for items that do not show themselves but lay out their sub-items inline.</summary>
        internal virtual bool IsInlineContainer => false;

        /// <summary>Adds this item's views to <paramref name="target"/>.</summary>
        internal virtual void CreateViews(ToolStripItemCollection target, ViewKind kind)
        {
            var v = CreateView(kind);
            if (v == null) return;
            AttachView(v);
            target.Add(v);
        }

        /// <summary>Makes one ToolStrip view of this item; null means the item shows nothing.</summary>
        internal virtual ToolStripItem CreateView(ViewKind kind)
        {
            if (HasMenu)
            {
                var dd = kind == ViewKind.Menu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
                ItemBuilder.SetupDropDown(this, dd);
                return dd;
            }
            if (kind == ViewKind.Menu)
            {
                var mi = new ToolStripMenuItem();
                mi.Click += (s, e) => RaiseClick();
                return mi;
            }
            return new ToolStripLabel();
        }

        /// <summary>Adds the views of the drop-down/context menu of this item.</summary>
        internal virtual void FillMenu(ToolStripItemCollection target) => ItemBuilder.AddViews(target, SubItems, ViewKind.Menu);

        /// <summary>True when the item has something to show as a menu.</summary>
        internal virtual bool HasMenu => SubItems.Count > 0;

        internal void SetExpandedInternal(bool value)
        {
            if (expanded == value) return;
            expanded = value;
            OnExpandChange(EventArgs.Empty);
        }

        internal void AttachView(ToolStripItem v)
        {
            Views.Add(v);
            ItemBuilder.Keep(v);
            v.Tag = this;
            v.Name = Name;
            v.MouseEnter += (s, e) => RaiseMouseEnter();
            v.MouseLeave += (s, e) => RaiseMouseLeave();
            ApplyState(v);
        }

        /// <summary>Copies the item's state (text, enabled, visible, tooltip ...) onto a view.</summary>
        internal virtual void ApplyState(ToolStripItem v)
        {
            if (!(v is ToolStripControlHost))
                v.Text = Markup.Strip(Text);
            v.Enabled = Enabled;
            v.Available = Visible;
            v.ToolTipText = string.IsNullOrEmpty(Tooltip) ? null : Markup.Strip(Tooltip);
        }

        /// <summary>Refreshes every view of this item.</summary>
        protected void UpdateViews()
        {
            foreach (var sep in GroupSeparators.ToArray()) sep.Available = Visible;
            if (Views.Count == 0) return;
            foreach (var v in Views.ToArray())
            {
                try
                {
                    if (v.Owner != null && v.Owner.InvokeRequired) v.Owner.BeginInvoke((MethodInvoker)(() => ApplyState(v)));
                    else ApplyState(v);
                }
                catch (ObjectDisposedException) { Views.Remove(v); }
                catch (InvalidOperationException) { }
            }
        }

        internal void CloseViewsDropDowns()
        {
            foreach (var v in Views.ToArray())
                if (v is ToolStripDropDownItem dd && dd.DropDown != null && dd.DropDown.Visible) dd.HideDropDown();
        }

        /// <summary>Called by SubItems when an item was added or removed.</summary>
        internal virtual void OnSubItemsChanged()
        {
            // Rebuild own drop-downs right away (they show the sub-items) and tell whoever shows us.
            foreach (var v in Views.ToArray())
                if (v is ToolStripDropDownItem dd) ItemBuilder.FillDropDown(this, dd);
            if (IsInlineContainer || Views.Count == 0 || NeedsDifferentView())
                ParentCollection?.RaiseChanged();
        }

        /// <summary>True when a view exists whose kind no longer fits (e.g. sub-items appeared on a button).</summary>
        internal virtual bool NeedsDifferentView()
        {
            foreach (var v in Views)
                if (SubItems.Count > 0 && !(v is ToolStripDropDownItem) && !(v is ToolStripControlHost)) return true;
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ParentCollection?.Remove(this);
                Views.Clear();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>The SubItems / Items collection of items and item hosts.</summary>
    public class SubItemsCollection : Collection<BaseItem>
    {
        internal readonly BaseItem OwnerItem;
        internal IItemHost OwnerHost;
        private int suspend;

        public SubItemsCollection(BaseItem owner) { OwnerItem = owner; }
        internal SubItemsCollection(IItemHost host) { OwnerHost = host; }

        public void AddRange(BaseItem[] items)
        {
            if (items == null) return;
            suspend++;
            try { foreach (var i in items) if (i != null) Add(i); }
            finally { suspend--; }
            RaiseChanged();
        }

        public bool Contains(string name) => IndexOf(name) >= 0;

        public int IndexOf(string name)
        {
            for (int i = 0; i < Count; i++)
                if (string.Equals(this[i].Name, name, StringComparison.Ordinal)) return i;
            return -1;
        }

        public BaseItem this[string name]
        {
            get
            {
                int i = IndexOf(name);
                if (i < 0) throw new ArgumentException("No item named '" + name + "' in the collection.", nameof(name));
                return this[i];
            }
        }

        public void Remove(string name)
        {
            int i = IndexOf(name);
            if (i >= 0) RemoveAt(i);
        }

        public BaseItem[] ToArray()
        {
            var a = new BaseItem[Count];
            CopyTo(a, 0);
            return a;
        }

        protected override void InsertItem(int index, BaseItem item)
        {
            if (item == null) throw new ArgumentNullException(nameof(item));
            base.InsertItem(index, item);
            item.ParentCollection = this;
            RaiseChanged();
        }

        protected override void SetItem(int index, BaseItem item)
        {
            var old = this[index];
            if (old != null && old.ParentCollection == this) old.ParentCollection = null;
            base.SetItem(index, item);
            item.ParentCollection = this;
            RaiseChanged();
        }

        protected override void RemoveItem(int index)
        {
            var old = this[index];
            base.RemoveItem(index);
            if (old != null && old.ParentCollection == this) old.ParentCollection = null;
            RaiseChanged();
        }

        protected override void ClearItems()
        {
            foreach (var i in this) if (i.ParentCollection == this) i.ParentCollection = null;
            base.ClearItems();
            RaiseChanged();
        }

        internal void RaiseChanged()
        {
            if (suspend > 0) return;
            if (OwnerItem != null) OwnerItem.OnSubItemsChanged();
            else OwnerHost?.ItemsChanged();
        }
    }

    /// <summary>Keyboard shortcuts of an item or a manager.</summary>
    public class ShortcutsCollection : Collection<eShortcut>
    {
        public void AddRange(eShortcut[] shortcuts) { foreach (var s in shortcuts) Add(s); }
    }

    /// <summary>Turns DotNetBar text markup into plain text.</summary>
    public static class Markup
    {
        private static readonly Regex Br = new Regex(@"<\s*br\s*/?\s*>", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        private static readonly Regex Block = new Regex(@"<\s*/\s*(div|p)\s*>", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        private static readonly Regex Tag = new Regex(@"<[^<>]*>", RegexOptions.Compiled);

        /// <summary>Removes tags; &lt;br/&gt; and closing &lt;/div&gt; become new lines.</summary>
        public static string Strip(string text)
        {
            if (string.IsNullOrEmpty(text) || text.IndexOf('<') < 0 && text.IndexOf('&') < 0) return text ?? "";
            var s = Br.Replace(text, "\n");
            s = Block.Replace(s, "\n");
            s = Tag.Replace(s, "");
            s = s.Replace("&nbsp;", " ").Replace("&lt;", "<").Replace("&gt;", ">").Replace("&quot;", "\"").Replace("&amp;", "&");
            return s.TrimEnd('\n');
        }

        /// <summary>Like <see cref="Strip"/> but with Windows line ends, for message boxes.</summary>
        public static string StripToLines(string text) => Strip(text).Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
    }
}
