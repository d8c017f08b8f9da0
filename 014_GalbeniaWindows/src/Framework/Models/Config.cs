using System.Collections.Generic;
using Galbenia.Serialization.Xml;

namespace Galbenia.Windows.Framework.Models {
    /// <summary>
    /// 权限。
    /// </summary>
    [ContentProperty("ChildNodes")]
    public sealed class Limit : IItemAfter {
        /// <summary>
        /// ID
        /// </summary>
        public ulong ID { get; set; }

        /// <summary>
        /// 名称。
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 文本。
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// 之后。
        /// </summary>
        public string After { get; set; }

        /// <summary>
        /// 子权限。
        /// </summary>
        public LimitCollection ChildNodes {
            get { return childNodes; }
        }
        readonly LimitCollection childNodes = new LimitCollection();

        internal Plugin Plugin { get; set; }

        /// <summary>
        /// 便于After排序的索引。
        /// </summary>
        [XmlIgnore]
        public int AfterIndex { get; set; }
    }

    /// <summary>
    /// 菜单项集合。
    /// </summary>
    public class MenuItemCollection : List<MenuItem> {
        /// <summary>
        /// 按照After排序。
        /// </summary>
        public MenuItemCollection Sort() {
            MenuItemCollection items = new MenuItemCollection();
            // The list is first sorted by the After text, then the After chain is applied; the
            // sorted order is the base that SortByAfter moves items within. This list itself is
            // reordered in place, and the new collection holds the final order.
            Sort(ListUtils.SortByAfterComparer);
            ListUtils.SortByAfter(this, items);
            return items;
        }
    }

    /// <summary>
    /// 限制集合。
    /// </summary>
    public class LimitCollection : List<Limit> {
        /// <summary>
        /// 按照After排序。
        /// </summary>
        public LimitCollection Sort() {
            LimitCollection items = new LimitCollection();
            // Same two-step ordering as MenuItemCollection.Sort: this list is sorted in place and
            // the result goes into a new collection.
            Sort(ListUtils.SortByAfterComparer);
            ListUtils.SortByAfter(this, items);
            return items;
        }
    }

    /// <summary>
    /// 属性。
    /// </summary>
    public class Property {
        /// <summary>
        /// 名称。
        /// </summary>
        [NotEmpty]
        public string Name { get; set; }

        /// <summary>
        /// 值。
        /// </summary>
        public string Value { get; set; }
    }

    /// <summary>
    /// 菜单项。
    /// </summary>
    [ContentProperty("ChildNodes")]
    public sealed class MenuItem : IItemAfter {

        /// <summary>
        /// 名称。
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 文本。
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// 之后。
        /// </summary>
        public string After { get; set; }

        /// <summary>
        /// 是否可见。
        /// </summary>
        public bool? IsVisible { get; set; }

        /// <summary>
        /// 开始组。
        /// </summary>
        public bool? BeginGroup { get; set; }

        /// <summary>
        /// 动作名。
        /// </summary>
        public string ActionName { get; set; }

        /// <summary>
        /// 权限ID。
        /// </summary>
        public ulong LimitID { get; set; }

        /// <summary>
        /// 子菜单项。
        /// </summary>
        public MenuItemCollection ChildNodes {
            get { return childNodes; }
        }
        readonly MenuItemCollection childNodes = new MenuItemCollection();

        internal Plugin Plugin { get; set; }

        /// <summary>
        /// 便于After排序的索引。
        /// </summary>
        [XmlIgnore]
        public int AfterIndex { get; set; }
    }
} 

/* vim: set sts=4 ts=4 sw=4 et: */
