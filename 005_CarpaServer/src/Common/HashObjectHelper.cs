/*
 * Small guards that make sure a key is present in a hash object, added with a null value when
 * missing, or is absent from it.
 */
namespace CarpaServer.Common
{
    using Galbenia.Web.Script;

    public class HashObjectHelper
    {
        public static void EnsureKey(HashObject obj, string str)
        {
            if (!obj.ContainsKey(str))
                obj.Add(str, null);
        }
        public static void EnsureKey(IHashObject obj, string str)
        {
            if (!obj.ContainsKey(str))
                obj.Add(str, null);
        }
        public static void EnsureNoKey(HashObject obj, string str)
        {
            if(obj.ContainsKey(str))
                obj.Remove(str);
        }




    }
}
