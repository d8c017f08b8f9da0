using System;
using System.Collections.Generic;

namespace CarpaServer.DbPage
{
    /// <summary>
    /// 字段名的比较不分大小写
    /// </summary>
    internal static class IgnoreCaseUtils
    {
        /// <summary>
        /// collection 中是否有与 value 只差大小写的项
        /// </summary>
        public static bool CollectionContain(IEnumerable<string> collection, string value)
        {
            foreach (string item in collection)
            {
                if (string.Equals(item, value, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// collection 中是否有与 values 中任一项只差大小写的项
        /// </summary>
        public static bool CollectionContain(IEnumerable<string> collection, IEnumerable<string> values)
        {
            foreach (string value in values)
            {
                if (CollectionContain(collection, value))
                    return true;
            }
            return false;
        }
    }
}
