/*
 * Builds new display trees from the plugin manager's menu items and limits. Each public method
 * makes a root node and walks the model collections recursively, copying selected properties into
 * new nodes. Each call returns a new tree, so editing it leaves the models unchanged.
 */
using Galbenia.Windows.Common;

namespace Galbenia.Windows.Framework
{
    public static class ObjectFactory
    {
        public static MenuItemNode GetConfigMenuTree()
        {
            MenuItemNode root = new MenuItemNode();
            root.Text = "根";
            GetConfigMenuTree(root, BootLoaderApplication.PluginManager.MenuItems);
            return root;
        }

        /// <summary>
        /// Works depth-first: each node's whole subtree is built before the node is added to its
        /// parent, and children keep the order of the source collection.
        /// </summary>
        private static void GetConfigMenuTree(MenuItemNode parentNode, Models.MenuItemCollection items)
        {
            foreach (Models.MenuItem item in items)
            {
                MenuItemNode node = new MenuItemNode();
                CopyMenuItemProps(item, node);

                GetConfigMenuTree(node, item.ChildNodes);
                parentNode.ChildNodes.Add(node);
            }
        }

        /// <summary>
        /// Only these five properties are copied, so any other data on the model item does not
        /// reach the node.
        /// </summary>
        private static void CopyMenuItemProps(Models.MenuItem itemMeta, MenuItemNode itemNode)
        {
            itemNode.Text = itemMeta.Text;
            itemNode.BeginGroup = itemMeta.BeginGroup;
            itemNode.IsVisible = itemMeta.IsVisible;
            itemNode.ActionName = itemMeta.ActionName;
            itemNode.LimitID = itemMeta.LimitID;
        }

        public static LimitNode GetConfigLimitTree()
        {
            LimitNode root = new LimitNode();
            root.Text = "根";
            GetConfigLimitTree(root, BootLoaderApplication.PluginManager.Limits);
            return root;
        }

        private static void GetConfigLimitTree(LimitNode parentNode, Models.LimitCollection items)
        {
            foreach (Models.Limit item in items)
            {
                LimitNode node = new LimitNode();
                CopyLimitProps(item, node);

                GetConfigLimitTree(node, item.ChildNodes);
                parentNode.ChildNodes.Add(node);
            }
        }

        /// <summary>
        /// A limit node gets only the ID and text of its model.
        /// </summary>
        private static void CopyLimitProps(Models.Limit itemMeta, LimitNode itemNode)
        {
            itemNode.ID = itemMeta.ID;
            itemNode.Text = itemMeta.Text;
        }
    }
}
