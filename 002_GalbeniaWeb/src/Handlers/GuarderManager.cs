/*
 * Loads the guarder configuration from a JSON file under the application's bin folder the first
 * time the class is used and keeps it in a static field. CheckIP tests client IPs against the
 * in-memory blacklist in BlackCacheManager. SaveData writes a new configuration to the file and
 * swaps it in, or deletes the file when given null. A file that cannot be parsed is deleted, and
 * an empty configuration is used in its place.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using System.IO;
using Galbenia.Logging;
using Galbenia.Web.Script;

namespace Galbenia.Web.Handlers
{
    internal static class GuarderManager
    {

        #region 变量定义

        private static GuarderConfigData configData;

        #endregion

        #region 构造函数

        static GuarderManager()
        {
            LoadData();
        }

        #endregion

        #region 属性定义

        /// <summary>
        /// 获取是否有配置的服务器，决定是否防护所有非法攻击IP
        /// </summary>
        public static bool HasConfig
        {
            get { return configData != null && !string.IsNullOrEmpty(configData.ServerIp); }
        }

        public static GuarderConfigData ConfigData
        {
            get { return configData; }
        }

        #endregion

        #region 公开的方法

        /// <summary>
        /// Returns false for any blacklisted IP regardless of age. When the entry is older than
        /// BlackListExpireHour, it also sets item.Expired for the caller. Example: with
        /// BlackListExpireHour 24 and an entry listed 30 hours ago, the IP is still rejected but
        /// item.Expired becomes true.
        /// </summary>
        public static bool CheckIP(string ip,GuarderItem item)
        {
            Dictionary<string, DateTime> list = BlackCacheManager.BlackList;
            bool contain = list.ContainsKey(ip);
            if (contain)
            {
                DateTime time;
                list.TryGetValue(ip, out time);
                GuarderConfigData config = ConfigData;
                long hour = config.BlackListExpireHour;
                if (((TimeSpan)(DateTime.Now - time)).TotalHours > (double)hour)
                {
                    item.Expired = true;
                }
                return false;
            }
            return true;
        }

        public static bool DeleteHackIp(string ip)
        {
            return false;
        }

        public static IHashObjectList GetHackList()
        {
            IHashObjectList list = new HashObjectList();
            return list;
        }

        public static void SaveData(GuarderConfigData data)
        {
            string fileName = GetConfigFilename();
            // Null removes the stored configuration. The file is deleted, but configData keeps its
            // previous value in memory.
            if (data == null)
            {
                if (System.IO.File.Exists(fileName))
                {
                    System.IO.File.Delete(fileName);
                }
                return;
            }

            string json = JavaScriptSerializer.SerializeInternal(data);
            string path = Path.GetDirectoryName(fileName);
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            // StreamWriter overwrites any existing file. configData is replaced only after the
            // write completes, so a failed write leaves the old settings active.
            StreamWriter writer = new StreamWriter(fileName);
            using (writer)
            {
                writer.Write(json);
            }
            configData = data;
        }

        #endregion

        #region 私有的方法

        private static string GetConfigFilename()
        {
            // Resolves to bin\guarder.config under the application base directory.
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bin\\guarder.config");
        }

        private static void LoadData()
        {
            string fileName = GetConfigFilename();
            configData = new GuarderConfigData();
            // A missing file leaves the empty configuration in place; its null ServerIp makes
            // HasConfig false.
            if (!File.Exists(fileName)) return;
            string json = null;
            try
            {
                json = File.ReadAllText(fileName);
            }
            catch (Exception exReadAllTest)
            {
                Log.Error("读取文件失败，下次重试：" + fileName, exReadAllTest);
                return;
            }
            try
            {
                configData = JavaScriptSerializer.CreateInstance().Deserialize<GuarderConfigData>(json);
            }
            catch (Exception exDeserialize)
            {
                // Deleting the unparsable file makes the next load start from an empty
                // configuration, and the raw text is still written to the error log.
                try
                {
                    File.Delete(fileName);
                }
                catch (Exception exDel)
                {
                    Log.Error("删除文件失败：" + fileName, exDel);
                }
                Log.Error( "读取文件内容失败，文件已删除。" + fileName + "\r\n“" + json + "”", exDeserialize);
            }
        }

        #endregion

    }
}
