using System;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Web.SessionState;
using Galbenia.Logging;

namespace Galbenia.Web.Script.Internal
{
    /// <summary>
    /// The external store of large session tables (SessionCacheManager keeps only a weak
    /// reference in memory): one XML file, with schema, per session and item under FilePath
    /// (default data/SessionCache).
    /// </summary>
    internal sealed class DataTableCache
    {
        private const string CacheVersionKey = "__CacheVersion";
        private readonly string rootPath;
        private readonly bool isDebugging;

        internal DataTableCache(bool useMemcached, string filePath, bool isDebugging)
        {
            if (useMemcached)
            {
                throw new ConfigurationErrorsException("SessionCache.ExternalCacheProvider=memcached 不可用，请改用文件缓存");
            }
            this.rootPath = String.IsNullOrEmpty(filePath)
                ? Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data"), "SessionCache")
                : filePath;
            this.isDebugging = isDebugging;
        }

        internal static string FormatCacheID(string sessionID, string itemID)
        {
            return sessionID + "/" + itemID;
        }

        /// <summary>
        /// Marks the table as changed: a new version stamp, the changes accepted.
        /// </summary>
        internal static void InitCacheInfo(DataTable table)
        {
            table.AcceptChanges();
            table.ExtendedProperties[CacheVersionKey] = DateTime.Now.Ticks.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Drops the cached table of a control of the session.
        /// </summary>
        internal static void RemoveTableInfo(HttpSessionState session, string controlId)
        {
            SessionCacheManager.Remove(session.SessionID, controlId);
        }

        private string GetFileName(string sessionID, string itemID)
        {
            return Path.Combine(Path.Combine(rootPath, SafeName(sessionID)), SafeName(itemID) + ".xml");
        }

        private static string SafeName(string name)
        {
            foreach (char c in Path.GetInvalidFileNameChars()) name = name.Replace(c, '_');
            return name;
        }

        internal bool Exists(string sessionID, string itemID)
        {
            return File.Exists(GetFileName(sessionID, itemID));
        }

        internal void Write(string sessionID, string itemID, DataTable table, Stopwatch watch)
        {
            string file = GetFileName(sessionID, itemID);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            table.WriteXml(file, XmlWriteMode.WriteSchema);
            if (isDebugging) Log.Info(String.Format("写缓存 {0}：{1} 行，费时 {2:n0} 毫秒", FormatCacheID(sessionID, itemID), table.Rows.Count, watch.ElapsedMilliseconds));
        }

        internal DataTable Read(string sessionID, string itemID, Stopwatch watch)
        {
            string file = GetFileName(sessionID, itemID);
            if (!File.Exists(file)) return null;
            DataTable table = new DataTable();
            table.ReadXml(file);
            if (isDebugging) Log.Info(String.Format("读缓存 {0}：{1} 行，费时 {2:n0} 毫秒", FormatCacheID(sessionID, itemID), table.Rows.Count, watch.ElapsedMilliseconds));
            return table;
        }

        internal void Remove(string sessionID, string itemID)
        {
            string file = GetFileName(sessionID, itemID);
            if (File.Exists(file)) File.Delete(file);
        }

        internal void Clear(string sessionID)
        {
            string folder = Path.Combine(rootPath, SafeName(sessionID));
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
        }

        internal void ClearAll()
        {
            if (Directory.Exists(rootPath)) Directory.Delete(rootPath, true);
        }
    }
}
