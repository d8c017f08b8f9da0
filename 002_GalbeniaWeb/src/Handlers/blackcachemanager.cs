/*
 * Keeps the IP blacklist as a static dictionary that maps each address to the time it was listed.
 * GuarderManager.CheckIP reads it, while Add, Remove and InitBlackList change or replace it.
 */
using System;
using System.Collections.Generic;

namespace Galbenia.Web.Handlers
{
    internal static class BlackCacheManager
    {
        #region 变量定义
        private static Dictionary<string, DateTime> blackList;
        #endregion

        #region 构造函数
        static BlackCacheManager()
        {
            blackList = new Dictionary<string, DateTime>();
        }

        #endregion

        #region 公开的方法

        public static void Add(GuarderItem item)
        {
            string ip = item.IPAddress;
            DateTime time = item.DateTime;
            // Dictionary.Add throws ArgumentException if the IP is already listed, so an address
            // cannot be re-added with a newer time.
            blackList.Add(ip, time);
        }

        public static bool Remove(string ip)
        {
            // Removing an IP that is not listed counts as success and returns true.
            if (!blackList.ContainsKey(ip)) return true;
            return blackList.Remove(ip);
        }

        public static void InitBlackList(Dictionary<string, DateTime> b)
        {
            blackList = b;
        }

        public static Dictionary<string, DateTime> BlackList
        {
            get {
                return blackList;
            }
        }

        #endregion

    }

}
