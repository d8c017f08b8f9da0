/*
 * Creates backup folders: a base folder plus one subfolder for each database name in a
 * comma-separated list. It also wraps Directory.Exists.
 */
using System;
using System.IO;

namespace CarpaServer.Tray
{
    public class Dir
    {

        /// <summary>
        /// 创建目录
        /// </summary>
        /// <param name="path"></param>
        /// <param name="dbs"></param>
        public static void CreateDir(String path, String dbs)
        {
            // Nothing is created when either argument is null or empty.
            if (String.IsNullOrEmpty(path) || String.IsNullOrEmpty(dbs)) return; //路径为空，则不创建目录
            // Removes one trailing backslash so that joined paths do not get a doubled separator.
            // For example, "D:\bak\" with dbs "a,b" gives D:\bak, D:\bak\a and D:\bak\b.
            if (path.EndsWith(@"\")) path = path.Substring(0, path.Length - 1);

            if (!Directory.Exists(path)) Directory.CreateDirectory(path);
            string[] arr = dbs.Split(',');
            foreach (string db in arr)
            {
                // Empty entries, such as the middle one in "a,,b", are skipped, and folders that
                // already exist are left as they are.
                if (!String.IsNullOrEmpty(db) && !Directory.Exists(path + @"\" + db))
                    Directory.CreateDirectory(path + @"\" + db);
            }
        }

        public static bool ExistsDir(String path) {
            return Directory.Exists(path);
        }
    }
}
