using System.Collections;
using Carpa.Collections;

namespace Galbenia.Common
{
    /// <summary>
    /// Copies of the rows the pages edit, so that a change can be compared with, or undone to,
    /// what was there before.
    /// </summary>
    public static class ObjectUtils
    {
        /// <summary>
        /// A new list of copies of the rows (IHashObject rows are cloned, other items kept).
        /// </summary>
        public static IList Clone(IList list)
        {
            if (list == null) return null;
            ArrayList copy = new ArrayList(list.Count);
            foreach (object item in list)
            {
                IHashObject row = item as IHashObject;
                copy.Add(row != null ? row.Clone() : item);
            }
            return copy;
        }

        /// <summary>
        /// The items of an array (or any list) in a new list that can grow.
        /// </summary>
        public static IList ArrayToList(IList array)
        {
            return new ArrayList(array);
        }
    }
}
