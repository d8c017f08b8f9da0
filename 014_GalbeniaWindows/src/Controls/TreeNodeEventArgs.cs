using System;
using System.Windows.Input;

namespace Galbenia.Windows.Controls
{
    public class TreeNodeEventArgs : EventArgs
    {
        public TreeNodeEventArgs(TreeNode node)
        {
            Node = node;
        }

        public TreeNode Node { get; private set; }
    }

    /// <summary>
    /// A node about to show: a handler gives it an icon (an address relative to the server's
    /// root) or a text colour.
    /// </summary>
    public class TreeNodeRenderingEventArgs : TreeNodeEventArgs
    {
        public TreeNodeRenderingEventArgs(TreeNode node)
            : base(node)
        {
        }

        public string Icon { get; set; }

        public string TextColor { get; set; }
    }

    public class TreeNodeIsCheckedChangedEventArgs : TreeNodeEventArgs
    {
        public TreeNodeIsCheckedChangedEventArgs(TreeNode node, bool oldValue)
            : base(node)
        {
            OldValue = oldValue;
        }

        public bool OldValue { get; private set; }
    }

    public class TreeNodeToggleExpandedEventArgs : TreeNodeEventArgs
    {
        public TreeNodeToggleExpandedEventArgs(TreeNode node)
            : base(node)
        {
        }
    }

    /// <summary>
    /// A node expanded or collapsed, with its children loaded.
    /// </summary>
    public class AfterTreeNodeToggleExpandedEventArgs : TreeNodeEventArgs
    {
        public AfterTreeNodeToggleExpandedEventArgs(TreeNode node)
            : base(node)
        {
        }
    }

    public class TreeNodeKeyDownEventArgs : TreeNodeEventArgs
    {
        public TreeNodeKeyDownEventArgs(TreeNode node, Key key)
            : base(node)
        {
            Key = key;
        }

        public Key Key { get; private set; }
    }

    /// <summary>
    /// A drag of Node about to start; it starts only if a handler clears Cancel.
    /// </summary>
    public class TreeNodeBeginDragEventArgs : TreeNodeEventArgs
    {
        public TreeNodeBeginDragEventArgs(TreeNode node)
            : base(node)
        {
            Cancel = true;
        }

        public bool Cancel { get; set; }
    }

    public enum TreeNodeDropAction
    {
        Move,
    }

    /// <summary>
    /// Node dropped on TargetNode; the tree does Action only if a handler clears Cancel.
    /// </summary>
    public class TreeNodeDropEventArgs : TreeNodeEventArgs
    {
        public TreeNodeDropEventArgs(TreeNode node, TreeNode targetNode)
            : base(node)
        {
            TargetNode = targetNode;
            Cancel = true;
        }

        public TreeNode TargetNode { get; private set; }

        public TreeNodeDropAction Action { get; set; }

        public bool Cancel { get; set; }
    }
}
