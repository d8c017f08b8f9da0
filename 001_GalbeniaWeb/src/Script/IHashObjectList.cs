using System.Collections.Generic;

namespace Galbenia.Web.Script
{
    /// <summary>
    /// A list of hash objects: the rows of a query, a JSON array of objects.
    /// </summary>
    public interface IHashObjectList : IList<IHashObject>
    {
        /// <summary>
        /// Adds a row with the given keys and values.
        /// </summary>
        void Add(string[] keys, object[] values);

        /// <summary>
        /// Sorts the rows by the value of field.
        /// </summary>
        void Sort(string field, bool ascending);
    }
}
