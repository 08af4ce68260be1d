// Stand-in for DevComponents DotNetBar (AdvTree part) written for this project: event arguments,
// delegates and enumerations of the tree. Written only from what the project's code needs.
using System;
using System.Windows.Forms;

namespace DevComponents.AdvTree
{
    /// <summary>Where an action on the tree came from.</summary>
    public enum eTreeAction { Code, Mouse, Keyboard, Expand, Collapse }

    /// <summary>Sort direction of a column.</summary>
    public enum eSortDirection { None, Ascending, Descending }

    public class AdvTreeNodeEventArgs : EventArgs
    {
        public AdvTreeNodeEventArgs(eTreeAction action, Node node) { Action = action; Node = node; }
        public eTreeAction Action { get; }
        public Node Node { get; }
    }

    public class AdvTreeNodeCancelEventArgs : AdvTreeNodeEventArgs
    {
        public AdvTreeNodeCancelEventArgs(eTreeAction action, Node node) : base(action, node) { }
        public bool Cancel { get; set; }
    }

    public delegate void AdvTreeNodeEventHandler(object sender, AdvTreeNodeEventArgs e);
    public delegate void AdvTreeNodeCancelEventHandler(object sender, AdvTreeNodeCancelEventArgs e);

    /// <summary>Arguments of the in-place edit events. <see cref="Cell"/> is the edited cell.</summary>
    public class CellEditEventArgs : EventArgs
    {
        public CellEditEventArgs(Cell cell, eTreeAction action, string newText)
        {
            Cell = cell;
            Action = action;
            NewText = newText;
        }
        public Cell Cell { get; }
        public eTreeAction Action { get; }
        /// <summary>Text typed by the user (AfterCellEdit may change it before it is stored).</summary>
        public string NewText { get; set; }
        /// <summary>True when the edit was (or is to be) cancelled.</summary>
        public bool Cancel { get; set; }
        /// <summary>True when the edit ended because the editor lost the focus.</summary>
        public bool IsEditorLostFocus { get; internal set; }
    }

    public delegate void CellEditEventHandler(object sender, CellEditEventArgs e);

    /// <summary>Arguments of BeforeNodeDrop/AfterNodeDrop.</summary>
    public class TreeDragDropEventArgs : AdvTreeNodeCancelEventArgs
    {
        public TreeDragDropEventArgs(eTreeAction action, Node node, Node oldParentNode, Node newParentNode, int insertPosition)
            : base(action, node)
        {
            OldParentNode = oldParentNode;
            NewParentNode = newParentNode;
            InsertPosition = insertPosition;
        }
        public Node OldParentNode { get; }
        public Node NewParentNode { get; set; }
        public int InsertPosition { get; set; }
        public Node[] Nodes => Node == null ? new Node[0] : new[] { Node };
    }

    public delegate void TreeDragDropEventHandler(object sender, TreeDragDropEventArgs e);

    /// <summary>Arguments of NodeDragFeedback: the handler decides whether and where the dragged node may drop.</summary>
    public class TreeDragFeedbackEventArgs : EventArgs
    {
        public TreeDragFeedbackEventArgs(Node dragNode, Node parentNode, int insertPosition, DragDropEffects effect)
        {
            DragNode = dragNode;
            ParentNode = parentNode;
            InsertPosition = insertPosition;
            Effect = effect;
            AllowDrop = parentNode != null || dragNode == null || dragNode.Parent != null;
        }
        /// <summary>The node being dragged.</summary>
        public Node DragNode { get; }
        /// <summary>The node that will become the parent of the dragged node (null = top level).</summary>
        public Node ParentNode { get; set; }
        /// <summary>Position in the parent's Nodes where the node goes (-1 = append).</summary>
        public int InsertPosition { get; set; }
        public bool AllowDrop { get; set; }
        public DragDropEffects Effect { get; set; }
    }

    /// <summary>Delegate of NodeDragFeedback (the spelling is the one the callers use).</summary>
    public delegate void TreeDragFeedbackEventHander(object sender, TreeDragFeedbackEventArgs e);

    /// <summary>Arguments of NodeClick.</summary>
    public class TreeNodeMouseEventArgs : EventArgs
    {
        public TreeNodeMouseEventArgs(Node node, MouseButtons button, int clicks, int delta, int x, int y)
        {
            Node = node;
            Button = button;
            Clicks = clicks;
            Delta = delta;
            X = x;
            Y = y;
        }
        public Node Node { get; }
        public MouseButtons Button { get; }
        public int Clicks { get; }
        public int Delta { get; }
        public int X { get; }
        public int Y { get; }
        public System.Drawing.Point Location => new System.Drawing.Point(X, Y);
    }

    public delegate void TreeNodeMouseEventHandler(object sender, TreeNodeMouseEventArgs e);
}

namespace DevComponents.AdvTree.ColumnFilters
{
    /// <summary>Placeholder so the namespace exists (the callers only import it).</summary>
    internal static class ColumnFiltersNamespace { }
}
