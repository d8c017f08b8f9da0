using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;

namespace Galbenia.Windows.Controls
{
    public class TreeNodeCollection : List<TreeNode>
    {
        /// <summary>
        /// Nodes of a data source: TreeNodes as they are; the server's tree data ({Text, Data,
        /// ChildNodes} objects, or a root object holding ChildNodes) as new nodes.
        /// </summary>
        internal static TreeNodeCollection FromDataSource(object source)
        {
            TreeNodeCollection nodes = new TreeNodeCollection();
            IHashObject root = source as IHashObject;
            IEnumerable list = root != null ? root["ChildNodes"] as IEnumerable : source as IEnumerable;
            if (list == null) return nodes;
            foreach (object item in list)
            {
                TreeNode node = item as TreeNode;
                IHashObject data = item as IHashObject;
                if (node == null && data != null)
                {
                    node = new TreeNode { Text = data["Text"] as string, Data = data["Data"] };
                    node.UpdateChildNodes(FromDataSource(data));
                }
                if (node != null) nodes.Add(node);
            }
            return nodes;
        }
    }

    /// <summary>
    /// What shows a tree's nodes, told of each change to them (TreeView).
    /// </summary>
    internal interface ITreeNodeOwner
    {
        TreeNodeCollection ChildNodes { get; }

        void UpdateChildNodes(TreeNodeCollection nodes);

        void OnNodeChanged(TreeNode node);

        void OnNodeCheckedChanged(TreeNode node, bool oldValue);

        void OnNodeExpandedChanged(TreeNode node);

        void OnChildNodesChanged(TreeNode node);
    }

    /// <summary>
    /// A node of a TreeView: its Text, the Data it stands for, and its child nodes. A change to a
    /// node of a shown tree shows at once; its children change through UpdateChildNodes.
    /// </summary>
    public class TreeNode
    {
        TreeNodeCollection childNodes = new TreeNodeCollection();
        string text;
        string icon;
        object data;
        bool isChecked;
        bool isExpanded;

        /// <summary>
        /// The tree that shows the node; null while it shows on none.
        /// </summary>
        internal ITreeNodeOwner TreeView { get; set; }

        public string Text
        {
            get { return text; }
            set
            {
                text = value;
                Update();
            }
        }

        /// <summary>
        /// The address of the node's image, relative to the server's root.
        /// </summary>
        public string Icon
        {
            get { return icon; }
            set
            {
                icon = value;
                Update();
            }
        }

        public object Data
        {
            get { return data; }
            set { data = value; }
        }

        public TreeNode ParentNode { get; internal set; }

        public TreeNodeCollection ChildNodes
        {
            get { return childNodes; }
        }

        public bool HasChildren
        {
            get { return childNodes.Count > 0; }
        }

        /// <summary>
        /// On a tree that keeps the checks in the nodes' data (IsCheckedField) the check is that
        /// field; a change raises the tree's TreeNodeIsCheckedChanged.
        /// </summary>
        public bool IsChecked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                if (TreeView != null) TreeView.OnNodeCheckedChanged(this, !value);
            }
        }

        /// <summary>
        /// Expanding or collapsing a node of a shown tree raises its TreeNodeToggleExpanded.
        /// </summary>
        public bool IsExpanded
        {
            get { return isExpanded; }
            set
            {
                if (isExpanded == value) return;
                isExpanded = value;
                if (TreeView != null) TreeView.OnNodeExpandedChanged(this);
            }
        }

        /// <summary>
        /// Puts nodes in place of the node's children.
        /// </summary>
        public void UpdateChildNodes(TreeNodeCollection nodes)
        {
            if (nodes != childNodes)
            {
                foreach (TreeNode child in childNodes) child.ParentNode = null;
                childNodes = nodes ?? new TreeNodeCollection();
            }
            foreach (TreeNode child in childNodes) child.ParentNode = this;
            if (TreeView != null) TreeView.OnChildNodesChanged(this);
        }

        /// <summary>
        /// Adds node as the last of the node's children.
        /// </summary>
        public void AppendChild(TreeNode node)
        {
            childNodes.Add(node);
            UpdateChildNodes(childNodes);
        }

        /// <summary>
        /// Takes the node out of its parent's children, or out of its tree's top nodes.
        /// </summary>
        public void Remove()
        {
            if (ParentNode != null)
            {
                TreeNode parent = ParentNode;
                parent.ChildNodes.Remove(this);
                ParentNode = null;
                parent.UpdateChildNodes(parent.ChildNodes);
            }
            else if (TreeView != null)
            {
                ITreeNodeOwner tree = TreeView;
                tree.ChildNodes.Remove(this);
                tree.UpdateChildNodes(tree.ChildNodes);
            }
        }

        /// <summary>
        /// Sets the check as the tree's data gives it, without raising the change.
        /// </summary>
        internal void LoadChecked(bool value)
        {
            isChecked = value;
        }

        internal void LoadExpanded(bool value)
        {
            isExpanded = value;
        }

        void Update()
        {
            if (TreeView != null) TreeView.OnNodeChanged(this);
        }
    }
}
