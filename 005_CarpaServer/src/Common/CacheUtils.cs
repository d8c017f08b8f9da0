using System.Web;

namespace CarpaServer.Common
{
    /// <summary>
    /// 服务器缓存（HttpRuntime.Cache）的维护
    /// </summary>
    public static class CacheUtils
    {
        /// <summary>
        /// 删除键为 key 的缓存项，以后的读取重新取数；键不存在时什么也不做
        /// </summary>
        public static void RemoveCache(string key)
        {
            HttpRuntime.Cache.Remove(key);
        }
    }
}
