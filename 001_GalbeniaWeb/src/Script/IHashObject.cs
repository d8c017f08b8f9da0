using System.Collections.Generic;

namespace Galbenia.Web.Script
{
    /// <summary>
    /// A named bag of values: a data row, the parameters of a call, a JSON object.
    /// </summary>
    public interface IHashObject : IDictionary<string, object>
    {
        T GetValue<T>(string key);

        T GetValue<T>(string key, T defaultValue);

        /// <summary>
        /// A copy with the same keys and values (the values themselves are not copied).
        /// </summary>
        IHashObject Clone();
    }
}
