/*
 * Orders IItemAfter items so that each one follows the item named by its After value. The caller
 * first sorts the list by After text. The items are then copied into a linked list, and one pass
 * moves each item directly behind its target, which is found by a case-insensitive name match. The
 * resulting order is appended to a destination list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Common;
using Galbenia.Serialization.Xml;

namespace Galbenia.Windows.Framework.Models
{
    /// <summary>
    /// 列表工具。
    /// </summary>
    public static class ListUtils {
        #region Sort

        internal static int SortByAfterComparer(IItemAfter item1, IItemAfter item2) {
            // Culture-sensitive comparison; a null After sorts before any non-null one.
            return string.Compare(item1.After, item2.After);
        }

        internal static void SortByAfter(IList srcItems, IList dstItems) {
            LinkedList<IItemAfter> allItems = new LinkedList<IItemAfter>();

            IItemAfter srcItem;
            foreach (object item in srcItems) {
                srcItem = (IItemAfter)item;
                allItems.AddLast(srcItem);
            }

            // A single pass in source order, so later moves can displace earlier ones: with A,
            // B(After A), C(After A), B stays behind A, then C is inserted after A, giving A, C,
            // B.
            foreach (object item in srcItems) {
                srcItem = (IItemAfter)item;
                IItemAfter afterItem = null;
                string after = srcItem.After;
                if (!string.IsNullOrEmpty(after)) {
                    // The target is searched in the whole source list; an After naming no item
                    // leaves the item where it is.
                    afterItem = ItemByAfter(srcItems, after);
                }
                LinkedListNode<IItemAfter> b = null;
                if (afterItem != null) {
                    b = allItems.Find(afterItem);
                }
                if (b != null) {
                    LinkedListNode<IItemAfter> a = allItems.Find(srcItem);
                    // Skips an item whose After names itself.
                    if (a != b) {
                        allItems.Remove(a);
                        allItems.AddAfter(b, a);
                    }
                }
            }

            foreach (IItemAfter item in allItems) {
                srcItem = item;
                dstItems.Add(srcItem);
            }
        }

        static IItemAfter ItemByAfter(IList items, string after) {
            foreach (IItemAfter item in items) {
                if (string.Equals(after, item.Name, StringComparison.OrdinalIgnoreCase)) {
                    return item;
                }
            }
            return null;
        }
        #endregion
    } 
}

/* vim: set sts=4 ts=4 sw=4 et: */
