using System.Collections.Generic;

namespace Galbenia.Windows.Common
{
    public sealed class MenuItemNodeCollection : List<MenuItemNode>
    {
    }

    /// <summary>
    /// A node of the configured menu tree; ChildNodes is created with the node.
    /// </summary>
    public sealed class MenuItemNode
    {
        readonly MenuItemNodeCollection childNodes = new MenuItemNodeCollection();

        public string Text { get; set; }

        public bool? BeginGroup { get; set; }

        public bool? IsVisible { get; set; }

        public string ActionName { get; set; }

        public ulong LimitID { get; set; }

        public MenuItemNodeCollection ChildNodes
        {
            get { return childNodes; }
        }
    }
}
