using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.XiWa.Script.Proxy;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// The tree of the classes of a base info (TypeName: ptype, btype, ...), read from the
    /// server's XWDataService level by level: a node's children load when it first expands.
    /// Under its one top node (id "00000") stand the classes below SerachID, or the top classes.
    /// Each node's Data is the class's row, its id in "id".
    /// </summary>
    public class XWBaseInfoTreeView : TreeView
    {
        const string RootId = "00000";
        const string NoServerSuffix = "noserver";
        readonly HashSet<TreeNode> loaded = new HashSet<TreeNode>();

        public XWBaseInfoTreeView()
        {
            ShowFranchise = true;
        }

        /// <summary>
        /// The base info whose classes the tree shows; a name ending in "noserver" (ptypenoserver)
        /// shows the classes of the name before it.
        /// </summary>
        public string TypeName { get; set; }

        /// <summary>
        /// The class whose subclasses the top node holds; empty for the top classes.
        /// </summary>
        public string SerachID { get; set; }

        /// <summary>
        /// Whether the tree offers the classes of franchise goods.
        /// </summary>
        public bool ShowFranchise { get; set; }

        /// <summary>
        /// Raised when a node has expanded (its children loaded) or collapsed.
        /// </summary>
        public event EventHandler<AfterTreeNodeToggleExpandedEventArgs> AfterTreeNodeToggleExpanded;

        /// <summary>
        /// Raised when Refresh has loaded the top classes.
        /// </summary>
        public event EventHandler TreeNodeDataSoureLoaded;

        /// <summary>
        /// Loads the tree again from its top node.
        /// </summary>
        public void Refresh()
        {
            loaded.Clear();
            IHashObject data = new HashObject();
            data["id"] = RootId;
            TreeNode root = new TreeNode { Text = "全部", Data = data };
            UpdateChildNodes(new TreeNodeCollection { root });
            LoadChildren(root, delegate
            {
                root.IsExpanded = true;
                EventHandler handler = TreeNodeDataSoureLoaded;
                if (handler != null) handler(this, EventArgs.Empty);
            });
        }

        /// <summary>
        /// Expands node, once its children are loaded.
        /// </summary>
        public void ExpandTreeNode(TreeNode node)
        {
            if (node.IsExpanded) OnToggleExpanded(node);
            else node.IsExpanded = true;
        }

        protected override void OnToggleExpanded(TreeNode node)
        {
            base.OnToggleExpanded(node);
            if (node.IsExpanded && !loaded.Contains(node)) LoadChildren(node, delegate { RaiseAfterToggleExpanded(node); });
            else RaiseAfterToggleExpanded(node);
        }

        /// <summary>
        /// A node whose children are not loaded yet shows that it can expand.
        /// </summary>
        protected override TreeViewItem CreateItem(TreeNode node)
        {
            TreeViewItem item = base.CreateItem(node);
            if (!loaded.Contains(node) && !node.HasChildren) item.Items.Add(new TreeViewItem { Header = "…", IsEnabled = false });
            return item;
        }

        void LoadChildren(TreeNode node, Action done)
        {
            loaded.Add(node);
            IHashObject data = node.Data as IHashObject;
            string id = data == null ? RootId : Convert.ToString(data["id"]);
            if (node.ParentNode == null && !string.IsNullOrEmpty(SerachID)) id = SerachID;
            string typeName = TypeName ?? string.Empty;
            if (typeName.EndsWith(NoServerSuffix, StringComparison.OrdinalIgnoreCase)) typeName = typeName.Substring(0, typeName.Length - NoServerSuffix.Length);
            new XWDataServiceProxy().GetBaseInfoChildren(typeName, id, delegate(IList rows)
            {
                TreeNodeCollection nodes = new TreeNodeCollection();
                foreach (IHashObject row in rows ?? new object[0])
                {
                    nodes.Add(new TreeNode { Text = Convert.ToString(row["fullname"]), Data = row });
                }
                node.UpdateChildNodes(nodes);
                done();
            });
        }

        void RaiseAfterToggleExpanded(TreeNode node)
        {
            EventHandler<AfterTreeNodeToggleExpandedEventArgs> handler = AfterTreeNodeToggleExpanded;
            if (handler != null) handler(this, new AfterTreeNodeToggleExpandedEventArgs(node));
        }
    }
}
