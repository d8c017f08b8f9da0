/*
 * Static helpers that add a key with a null value only when it is absent, or remove a key only
 * when it is present.
 */
using Carpa.Collections;

namespace ZalmeZa.Common
{
    public class HashObjectHelper
    {
        public static void EnsureKey(HashObject obj, string str)
        {
            if (!obj.ContainsKey(str)) obj.Add(str, null);
        }
        public static void EnsureKey(IHashObject obj, string str)
        {
            if (!obj.ContainsKey(str)) obj.Add(str, null);
        }

        public static void EnsureNoKey(HashObject obj, string str)
        {
            if (obj.ContainsKey(str)) obj.Remove(str);
        }
    }
}
