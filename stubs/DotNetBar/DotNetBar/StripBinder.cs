// Stand-in for DevComponents DotNetBar written for this project: keeps a ToolStrip in step with an
// item collection (rebuilt when items are added or removed, once the control has a handle).
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    internal sealed class StripBinder : IItemHost
    {
        private readonly Control owner;
        private readonly Action<ToolStripItemCollection> fill;
        private bool dirty = true;
        private bool pending;

        public ToolStrip Strip { get; }

        public StripBinder(Control owner, ToolStrip strip, Action<ToolStripItemCollection> fill)
        {
            this.owner = owner;
            this.fill = fill;
            Strip = strip;
            owner.HandleCreated += (s, e) => EnsureBuilt();
            owner.VisibleChanged += (s, e) => { if (owner.Visible) EnsureBuilt(); };
        }

        public Control HostControl => owner;

        public void ItemsChanged()
        {
            dirty = true;
            if (pending || !owner.IsHandleCreated || owner.IsDisposed) return;
            pending = true;
            try { owner.BeginInvoke((MethodInvoker)(() => { pending = false; EnsureBuilt(); })); }
            catch (InvalidOperationException) { pending = false; }
        }

        /// <summary>Rebuilds the strip now if the items changed since the last build.</summary>
        public void EnsureBuilt()
        {
            if (!dirty || owner.IsDisposed) return;
            dirty = false;
            Strip.SuspendLayout();
            try
            {
                ItemBuilder.Release(Strip.Items);
                Strip.Items.Clear();
                fill(Strip.Items);
            }
            finally { Strip.ResumeLayout(true); }
            // A ribbon bar's width follows its items (RibbonPanel layout).
            if (owner is RibbonBar) owner.Parent?.PerformLayout();
        }
    }
}
