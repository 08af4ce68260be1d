// Stand-in for DevComponents DotNetBar written for this project: builds WinForms ToolStrip views of
// items and shows items' sub-items as context menus.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// Hosts an item's control in a strip. Never finalized and, unless disposed explicitly, never
    /// disposes the control: the item keeps using it when its views are rebuilt (mono's
    /// ToolStripControlHost would dispose the control from the finalizer).
    /// </summary>
    internal sealed class ItemControlHost : ToolStripControlHost
    {
        public ItemControlHost(Control c) : base(c) { GC.SuppressFinalize(this); }

        protected override void Dispose(bool disposing)
        {
            if (!disposing) return;
            base.Dispose(disposing);
        }
    }

    internal static class ItemBuilder
    {
        /// <summary>
        /// Views are dropped (not disposed) when rebuilt; on mono a finalized drop-down item would
        /// dispose controls from the finalizer thread, so views are never finalized.
        /// </summary>
        public static T Keep<T>(T o) where T : class { GC.SuppressFinalize(o); return o; }

        public static void AddViews(ToolStripItemCollection target, IEnumerable<BaseItem> items, ViewKind kind)
        {
            foreach (var item in items)
            {
                if (item == null) continue;
                if (item.BeginGroup && target.Count > 0)
                {
                    var sep = Keep(new ToolStripSeparator { Tag = item });
                    target.Add(sep);
                    item.GroupSeparators.Add(sep);
                    sep.Available = item.Visible;
                }
                item.CreateViews(target, kind);
            }
        }

        /// <summary>Detaches the views in <paramref name="col"/> (recursively) from their items.</summary>
        public static void Release(ToolStripItemCollection col)
        {
            foreach (ToolStripItem v in col)
            {
                if (v.Tag is BaseItem bi) { bi.Views.Remove(v); bi.GroupSeparators.Remove(v); }
                if (v is ToolStripDropDownItem dd && dd.HasDropDownItems) Release(dd.DropDownItems);
            }
        }

        /// <summary>Prepares a drop-down view: fills it now and again each time it opens.</summary>
        public static void SetupDropDown(BaseItem item, ToolStripDropDownItem dd)
        {
            FillDropDown(item, dd);
            dd.DropDown.Opening += (s, e) =>
            {
                if (item is ButtonItem bi && !bi.RaisePopupOpen())
                {
                    e.Cancel = true;
                    return;
                }
                item.SetExpandedInternal(true);
                FillDropDown(item, dd);
            };
            dd.DropDown.Closed += (s, e) => item.SetExpandedInternal(false);
        }

        public static void FillDropDown(BaseItem item, ToolStripDropDownItem dd)
        {
            Release(dd.DropDownItems);
            dd.DropDownItems.Clear();
            item.FillMenu(dd.DropDownItems);
            if (dd.DropDownItems.Count == 0)
                dd.DropDownItems.Add(Keep(new ToolStripMenuItem("(empty)") { Enabled = false }));
        }

        /// <summary>Sets text/image layout of a button-like view.</summary>
        public static void ApplyImage(ToolStripItem v, Image image, eImagePosition pos, eButtonStyle style)
        {
            v.Image = image;
            if (image == null) { v.DisplayStyle = ToolStripItemDisplayStyle.Text; return; }
            v.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            switch (pos)
            {
                case eImagePosition.Top: v.TextImageRelation = TextImageRelation.ImageAboveText; break;
                case eImagePosition.Bottom: v.TextImageRelation = TextImageRelation.TextAboveImage; break;
                case eImagePosition.Right: v.TextImageRelation = TextImageRelation.TextBeforeImage; break;
                default: v.TextImageRelation = TextImageRelation.ImageBeforeText; break;
            }
        }
    }

    /// <summary>Context menus opened by <see cref="ButtonItem.Popup(Point)"/> and ContextMenuBar.</summary>
    internal static class PopupMenus
    {
        private static readonly Dictionary<BaseItem, ContextMenuStrip> Open = new Dictionary<BaseItem, ContextMenuStrip>();

        public static bool IsOpen(BaseItem item) => Open.TryGetValue(item, out var cms) && cms.Visible;

        public static void Show(BaseItem item, Point screen, Control owner = null)
        {
            if (IsOpen(item)) return;
            if (item is ButtonItem bi && !bi.RaisePopupOpen()) return;
            if (Open.TryGetValue(item, out var old))
            {
                // Not disposed: hosted controls (combo boxes, inputs) still belong to their items.
                ItemBuilder.Release(old.Items);
                old.Items.Clear();
                Open.Remove(item);
            }
            var cms = ItemBuilder.Keep(new ContextMenuStrip { Tag = item });
            item.FillMenu(cms.Items);
            if (cms.Items.Count == 0) return;
            Open[item] = cms;
            item.SetExpandedInternal(true);
            cms.Closed += (s, e) => item.SetExpandedInternal(false);
            if (owner != null && owner.IsHandleCreated) cms.Show(owner, owner.PointToClient(screen));
            else cms.Show(screen);
        }

        public static void CloseFor(BaseItem item)
        {
            foreach (var kv in Open)
            {
                if (!kv.Value.Visible) continue;
                if (kv.Key == item || Contains(kv.Key, item)) kv.Value.Close(ToolStripDropDownCloseReason.CloseCalled);
            }
        }

        private static bool Contains(BaseItem root, BaseItem item)
        {
            for (var p = item.Parent; p != null; p = p.Parent) if (p == root) return true;
            return false;
        }
    }
}
