/*
 * Provides web methods for a browser-side client: chart data read from a data source kept in
 * session, the text of .xaml/.gaml resources, and a server-side folder browser that lists drives,
 * subfolders and files. The folder methods call CheckProductKey first. It decrypts a tick count
 * sent by the client and rejects the request when that time differs from server time by more than
 * an hour. Drive and folder listings are lists of hash objects with text, path and hasSub. The
 * hasSub value comes from a native FindFirstFile/FindNextFile scan that stops at the first real
 * subdirectory instead of enumerating every entry. Failures are raised as plain exceptions whose
 * message goes to the client.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;
using Galbenia.Common;
using Galbenia.Web.Ajax;
using Galbenia.Web.Common;

namespace Galbenia.Web.Script
{
    public class SilverlightService : WebService
    {
        [WebMethod]
        public object GetChartData(string chartId, HashObject queryParams)
        {
            // An earlier request must have stored the chart data source in session under chartId;
            // the cast throws if some other type is stored there.
            ChartDataSourceBase ds = (ChartDataSourceBase)Session[chartId];
            if (ds == null)
            {
                // InternalError always throws, so a null ds never reaches the lines below.
                InternalError("找不到 Chart 数据源：" + chartId);
            }

            JavaScriptSerializer serializer = JavaScriptSerializer.CreateInstance();
            // The converter is installed before the query parameters are applied, so it is already
            // in place when SetQueryParams runs.
            ds.SetObjectConverter(new ParamsConverter(serializer, "queryParams"));
            if (queryParams != null)
            {
                ds.SetQueryParams(queryParams);
            }
            // An empty ChartItems collection is reported as an error instead of being returned as
            // an empty items array.
            if (ds.ChartItems.Count == 0)
            {
                InternalError("没有数据！");
            }
            return GetChartData(ds);
        }

        /// <summary>
        /// Builds { items: [ { title, xLabels, yValues } ] } with one entry per chart item, copying
        /// labels and values into plain arrays. yValues takes only the Values of Data, in the
        /// dictionary's enumeration order, so the double keys are dropped and values line up with
        /// xLabels by position alone.
        /// </summary>
        internal static object GetChartData(ChartDataSourceBase dataSource)
        {
            IHashObject result = new HashObject();
            IHashObjectList resultItems = new HashObjectList();
            
            IHashObject item;
            IList<string> xLabels;
            string[] xLabelArray;
            IDictionary<double,double> rawData;
            double[] yVals;
            foreach (ChartItem i in dataSource.ChartItems)
            {
                item = new HashObject();
                item["title"] = i.Title;
                xLabels = i.AxisXLabels;
                xLabelArray = new string[xLabels.Count];
                xLabels.CopyTo(xLabelArray, 0);
                item["xLabels"] = xLabelArray;
                rawData = i.Data;
                yVals = new double[rawData.Count];
                rawData.Values.CopyTo(yVals, 0);
                item["yValues"] = yVals;
                resultItems.Add(item);
            }
            result["items"] = resultItems;
            return result;
        }

        private static void InternalError(string str)
        {
            throw new Exception(str);
        }

        [WebMethod]
        public string GetResourceText(string assemblyName, string url)
        {
            // Only URLs ending in .xaml or .gaml are accepted, using a culture-sensitive,
            // case-sensitive EndsWith. Null, empty or any other URL throws before the file system
            // is touched.
            if (string.IsNullOrEmpty(url) 
                || (!url.EndsWith(".xaml") && !url.EndsWith(".gaml")))
            {
                throw new Exception("不支持的地址：" + url);
            }
            // An empty path means the resource handler could not map the assembly and URL to a
            // local file.
            string path = Web.Handlers.ResourceHandler.GetLocalFilePath(assemblyName, url);
            if (string.IsNullOrEmpty(path))
            {
                throw new Exception("文件不存在：" + url);
            }
            string content = System.IO.File.ReadAllText(path);
            return content;
        }

        [WebMethod]
        public IHashObject GetRootFolders(string productKey, string defaultFolder)
        {
            // The result maps "/" to the drive list. Each ancestor path of defaultFolder, with a
            // trailing backslash, maps to its subfolders, so the client can open the tree already
            // expanded to that folder.
            CheckProductKey(productKey);
            HashObject result = new HashObject();
            result["/"] = GetDrives();
            // A trailing backslash is cut so the last part from Split is not empty; for example
            // "C:\a\b\" becomes "C:\a\b".
            if (defaultFolder != null && defaultFolder.EndsWith("\\"))
            {
                defaultFolder = defaultFolder.Substring(0, defaultFolder.Length - 1);
            }
            if (!string.IsNullOrEmpty(defaultFolder))
            {
                GetOtherFolders(result, defaultFolder);
            }
            return result;
        }

        private void GetOtherFolders(IHashObject folders, string defaultFolder)
        {
            // Trace: "C:\a\b" splits into C:, a and b. The loop skips the last part, so it adds
            // "C:\" and "C:\a\" with their subfolders; b shows up inside its parent's list. A
            // single part such as "C:" adds nothing. The loop stops at the first ancestor that
            // does not exist and keeps the entries already added.
            string[] parts = defaultFolder.Split('\\');
            if (parts.Length <= 1) return;
            string cur = null;
            for (int i = 0; i < parts.Length - 1; i++)
            {
                // cur starts as null and null + string yields the string, so the first pass gives
                // parts[0] followed by a backslash.
                cur = cur + parts[i] + '\\';
                if (!Directory.Exists(cur))
                {
                    return;
                }
                folders[cur] = GetSubFolders(cur);
            }
        }

        /// <summary>
        /// Drives that are not ready are skipped, because reading their free space would throw.
        /// Each entry shows the drive root and its free space formatted by FormatSize, and uses the
        /// root as its path.
        /// </summary>
        private static IList GetDrives()
        {
            string[] drives = Directory.GetLogicalDrives();
            HashObjectList result = new HashObjectList();
            foreach (string drive in drives)
            {
                DriveInfo d = new DriveInfo(drive);
                if (!d.IsReady)
                {
                    continue;
                }
                long avail = d.AvailableFreeSpace;
                string text = string.Format("{0} ({1} 空闲)", drive, FormatSize(avail));
                AddFolder(result, text, drive, GetHasSubFolder(drive));
            }
            return result;
        }

        [WebMethod]
        public IList GetSubFolders(string productKey, string parentFolder)
        {
            CheckProductKey(productKey);
            return GetSubFolders(parentFolder);
        }

        /// <summary>
        /// Lists only the immediate subdirectories. The text is the last path segment and the path
        /// always ends with a backslash, matching the keys written by GetOtherFolders. Access
        /// errors from GetDirectories are not caught here and reach the caller.
        /// </summary>
        private static IList GetSubFolders(string parentFolder)
        {
            HashObjectList result = new HashObjectList();
            if (string.IsNullOrEmpty(parentFolder))
            {
                throw new ArgumentNullException("parentFolder");
            }

            string[] folders = Directory.GetDirectories(parentFolder, "*.*", SearchOption.TopDirectoryOnly);
            string text, path;
            foreach (string folder in folders)
            {
                text = folder;
                path = text;
                if (!path.EndsWith("\\"))
                {
                    path += "\\";
                }
                AddFolder(result, Path.GetFileName(folder), path
                    , GetHasSubFolder(folder));
            }
            return result;
        }

        [WebMethod]
        public IList GetFolderFiles(string productKey, string folder)
        {
            CheckProductKey(productKey);
            HashObjectList result = new HashObjectList();
            if (string.IsNullOrEmpty(folder))
            {
                throw new ArgumentNullException("folder");
            }

            string[] files;
            try
            {
                files = Directory.GetFiles(folder, "*.*", SearchOption.TopDirectoryOnly);
            }
            catch (UnauthorizedAccessException)
            {
                throw new Exception(string.Format("无法访问目录“{0}”，请检查安全权限", folder));
            }
            IHashObject item;
            long size;
            foreach (string file in files)
            {
                item = new HashObject();
                item["name"] = Path.GetFileName(file);
                size = GetFileSize(file);
                item["size"] = size;
                item["lastWriteTime"] = GetLastWriteTime(file);
                item["path"] = file;
                result.Add(item);
            }
            result.Sort("name", true);
            return result;
        }

        /// <summary>
        /// Returns null instead of a time when the lookup throws.
        /// </summary>
        private static object GetLastWriteTime(string file)
        {
            try
            {
                return File.GetLastWriteTime(file);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Opens the file with FileShare.ReadWrite so files another process holds open for writing
        /// can still be measured. Any failure returns -1, which FormatSize turns into an empty
        /// string.
        /// </summary>
        private static long GetFileSize(string file)
        {
            try
            {
                using (FileStream fs = new FileStream(file, FileMode.Open
                    , FileAccess.Read, FileShare.ReadWrite))
                {
                    return fs.Length;
                }
            }
            catch (Exception)
            {
                return -1;
            }
        }

        #region has sub folder
        /// <summary>
        /// Managed mirror of the native WIN32_FIND_DATA structure with its fields in native order.
        /// Each FILETIME is split into low and high ints, and the two names are fixed-size inline
        /// character buffers, as in the native struct.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto), BestFitMapping(false)]
        internal class WIN32_FIND_DATA
        {
            internal int dwFileAttributes;
            internal int ftCreationTime_dwLowDateTime;
            internal int ftCreationTime_dwHighDateTime;
            internal int ftLastAccessTime_dwLowDateTime;
            internal int ftLastAccessTime_dwHighDateTime;
            internal int ftLastWriteTime_dwLowDateTime;
            internal int ftLastWriteTime_dwHighDateTime;
            internal int nFileSizeHigh;
            internal int nFileSizeLow;
            internal int dwReserved0;
            internal int dwReserved1;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            internal string cFileName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 14)]
            internal string cAlternateFileName;
        }

        /// <summary>
        /// Wraps a find handle so FindClose runs when it is disposed. Zero and -1, the value
        /// FindFirstFile returns on failure, count as invalid and are never closed.
        /// </summary>
        internal sealed class SafeFindHandle : SafeHandleZeroOrMinusOneIsInvalid
        {
            [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, UnmanagedCode = true)]
            internal SafeFindHandle() : base(true) { }

            protected override bool ReleaseHandle()
            {
                return FindClose(this.handle);
            }
        }

        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        internal static extern SafeFindHandle FindFirstFile(string fileName, [In, Out] WIN32_FIND_DATA data);

        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        internal static extern bool FindNextFile(SafeFindHandle hndFindFile, [In, Out, MarshalAs(UnmanagedType.LPStruct)] WIN32_FIND_DATA lpFindFileData);

        [DllImport("kernel32.dll"), System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
        internal static extern bool FindClose(IntPtr handle);

        /// <summary>
        /// Returns true at the first entry other than "." and ".." that has the directory
        /// attribute. A path that cannot be searched returns false. The using block closes the
        /// handle on every return path.
        /// </summary>
        private static bool GetHasSubFolder(string path)
        {
            WIN32_FIND_DATA data = new WIN32_FIND_DATA();
            using (SafeFindHandle h = FindFirstFile(path
                + Path.DirectorySeparatorChar + "*", data))
            {
                if (h.IsInvalid)
                {
                    return false;
                }
                do
                {
                    // 16 is FILE_ATTRIBUTE_DIRECTORY.
                    if ((data.dwFileAttributes & 16) != 0)
                    {
                        if (!(data.cFileName.Equals(".") || data.cFileName.Equals("..")))
                        {
                            return true;
                        }
                    }
                } while (FindNextFile(h, data));
            }
            return false;
        }
        #endregion

        /// <summary>
        /// The decrypted key must parse as a tick count. A non-numeric result makes long.Parse
        /// throw. The time is compared with the server's local time, and a gap of more than one
        /// hour in either direction is rejected.
        /// </summary>
        private static void CheckProductKey(string productKey)
        {
            string s = StringUtils.SimpleDecrypt(productKey, "030722");
            long l = long.Parse(s);
            DateTime dt = new DateTime(l);
            if (Math.Abs((DateTime.Now - dt).TotalHours) > 1d)
            {
                throw new Exception("客户端与服务器的时差不要超过1小时");
            }
        }

        /// <summary>
        /// Negative sizes, such as -1 from GetFileSize, give an empty string. Above 1 MiB the size
        /// is shown in whole megabytes, above 1 KiB in whole kilobytes, otherwise in bytes. The
        /// division is integer, so 1,600,000 gives "1 MB", and exactly 1024 is not above 1024, so
        /// it stays "1024 字节".
        /// </summary>
        internal static string FormatSize(long size)
        {
            if (size < 0)
            {
                return string.Empty;
            }
            if (size > 1048576)
            {
                return Math.Floor((double)(size / 1048576)).ToString("n0") + " MB";
            }
            if (size > 1024)
            {
                return Math.Floor((double)(size / 1024)) + " KB";
            }
            return size + " 字节";
        }

        /// <summary>
        /// Shape of one folder-tree node sent to the client.
        /// </summary>
        private static void AddFolder(IHashObjectList list, string text, string path, bool hasSubFolder)
        {
            IHashObject item = new HashObject();
            item["text"] = text;
            item["path"] = path;
            item["hasSub"] = hasSubFolder;
            list.Add(item);
        }
    }
}
