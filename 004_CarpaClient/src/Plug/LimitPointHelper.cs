/*
 * Checks whether the current user holds a permission keyword by creating a new
 * LimitPointHelperProxy for each call and returning its ExistsLimit_Client answer.
 */
using CarpaServer.Plug.Proxy;

namespace CarpaClient.Plug
{
    public class LimitPointHelper
    {
        /// <summary>
        /// 是否存在权限
        /// </summary>
        /// <param name="key">权限关键字</param>
        /// <returns></returns>
        public static bool ExistsLimit(string key)
        {
            LimitPointHelperProxy proxy = new LimitPointHelperProxy();
            return proxy.ExistsLimit_Client(key);
        }
    }
}
