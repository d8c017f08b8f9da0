/*
 * Static helpers shared by the web application. It keeps a thread-shared cache of loaded
 * assemblies. It reads and decodes the master connection string from a file on first use, and
 * holds a system tag that can be set only once. It records the server MAC address through WMI when
 * the class is first used. The account-scoped members (CreateDbHelper, DataDigits, SkuType) all
 * read LoginUserInfo.GetInstance() and fetch fresh data through BaseInfoCache on every access, so
 * they need a logged-in user and, where HttpContext is read, a live request.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Web;
using Galbenia.Web.Script;
using EvteVex.BaseInfo;
using EvteVex.SysUtils;
using System.Management;
using System.Data;

namespace EvteVex
{
    public static class AppUtils
    {
        #region 实例化程序集(缓存处理)
        /// <summary>
        /// 已加载程序集的缓存
        /// </summary>
        private static readonly Hashtable assemblyCache = Hashtable.Synchronized(new Hashtable());
        /// <summary>
        /// 根据程序集的名称加载一个程序集
        /// </summary>
        /// <param name="assemblyName">程序集名称</param>
        /// <returns>返回一个已经加载的程序集</returns>
        public static Assembly GetAssembly(String assemblyName)
        {
            // The cache is a synchronized Hashtable, so this read needs no lock. A hit returns
            // straight away, and only a miss falls through to the locked path.
            Assembly ass = (Assembly)assemblyCache[assemblyName];
            if (ass == null)                                                   // 先在缓存中查找
            {
                lock (assemblyCache)                                           // 若没有找到，则锁定线程，继续查找
                {
                    // The cache is checked again inside the lock because another thread may have
                    // loaded the same name between the first check and the lock. Without this,
                    // Assembly.Load would run twice for one name.
                    ass = (Assembly)assemblyCache[assemblyName];
                    if (ass == null)                                           // 如果还没有找到，则载入程序集
                    {
                        // If Assembly.Load throws, nothing is stored, so the next call for that
                        // name tries again.
                        ass = Assembly.Load(assemblyName);
                        assemblyCache[assemblyName] = ass;
                    }
                }
            }
            return ass;
        }
        #endregion

        #region 获取登录数据库连接串
        /// <summary>
        /// An empty string means "not loaded yet". The getter reloads whenever the field is empty,
        /// so a file that decodes to an empty string is read again on every access.
        /// </summary>
        private static string _MasterDbConString = string.Empty;
        /// <summary>
        /// 获取登录主数据库连接字符串
        /// </summary>
        public static string MasterDbConString
        {
            get
            {
                // There is no lock here, so two first callers may both read the file. Both write
                // the same string.
                if (string.IsNullOrEmpty(_MasterDbConString))
                    _MasterDbConString = GetMasterDbConStringFromFile();
                return _MasterDbConString;

            }
        }
        /// <summary>
        /// 从服务器上读取主数据库连接字符串
        /// 主数据库连接字符串是保存在WEB站点的一个文件里的，文件名为Script\DataBase.dat,该文件加了简单的加密
        /// </summary>
        /// <returns>解密后的主数据库连接字符串</returns>
        private static string GetMasterDbConStringFromFile()
        {
            // The path is resolved against the AppDomain base directory, not the process working
            // directory.
            String filename = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Script\\DataBase.dat");
            byte[] fileData;
            // FileShare.None opens the file exclusively. The open throws IOException while any
            // other handle has the file open.
            using (Stream fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.None))
            {
                fileData = new byte[fs.Length];
                fs.Read(fileData, 0, fileData.Length);
            }
            // The default end is the whole file. If no 0x0D byte is found, every byte is decoded.
            int hidePos = fileData.Length;
            for (int i = 0; i < fileData.Length; i++)
            {
                byte b = fileData[i];
                // The first 0x0D (carriage return) ends the payload. Anything from that byte on is
                // left as it is and is not part of the result.
                if (b == 0x0D)  //遇到回车则表明噪音数据部分已经开始
                {   //后面的数据应该不再进行解密了
                    hidePos = i;
                    break;
                }
            }

            //只对前面的真正的数据进行解密
            for (int i = 0; i < hidePos; i++)
            {
                byte b = fileData[i];
                // Each payload byte is XORed with 0x80, which flips its high bit. For example,
                // 0xC1 becomes 0x41 and 0x41 becomes 0xC1.
                fileData[i] = (byte)(b ^ 0x80);
            }

            // Only the first hidePos bytes are turned into text. Encoding.Default is the system
            // code page, so the result depends on the server's locale settings.
            String conStr = Encoding.Default.GetString(fileData, 0, hidePos);
            // Only this exact, case-sensitive segment is removed, including its semicolon. Other
            // spellings stay in the string.
            conStr = conStr.Replace("Provider=SQLNCLI10;", "");
            return conStr;
        }
        /// <summary>
        /// 创建一个数据库访问助手，用来访问的主数据库
        /// </summary>
        /// <returns>返回访问数据库对象实例</returns>
        public static DbHelper CreateMasterDbHelper()
        {
            // A new DbHelper is built on every call from the lazily loaded master string.
            return new DbHelper(MasterDbConString, true);
        }
        #endregion

        #region 登录系统标志
        /// <summary>
        /// null means unset, and it is the only state in which the setter accepts a value.
        /// </summary>
        private static string _LoginSysTag = null;
        /// <summary>
        /// 获取或设置登录模块的系统标志
        /// </summary>
        public static string LoginSysTag
        {
            get
            {
                return _LoginSysTag;
            }
            set
            {
                // This is a set-once rule. The first non-null assignment sticks and any later one
                // throws. If null is assigned first, the field stays null and a later assignment
                // still succeeds.
                if (_LoginSysTag != null)
                    throw new Exception("不能重复设置系统标志。");
                _LoginSysTag = value;
            }
        }
        #endregion

        #region 机器物理地址ID

        /// <summary>
        /// This static initializer runs GetMACID once, when AppUtils is first touched. A WMI
        /// failure there surfaces as TypeInitializationException, and AppUtils then stays unusable
        /// for the rest of the AppDomain.
        /// </summary>
        private static string _ServerMacID = GetMACID();
        /// <summary>
        /// 获取服务器物理地址
        /// </summary>
        public static String ServerMacID
        {
            get
            {
                return _ServerMacID;
            }
        }
        #endregion

        #region 帐套相关

        /// <summary>
        /// 创建一个数据库访问助手，用来访问当前帐套数据库
        /// </summary>
        /// <returns>返回访问数据库对象实例</returns>
        public static DbHelper CreateDbHelper()
        {
            // This uses the current login user's account connection string, so it needs a
            // logged-in user.
            return new DbHelper(UserInfo.DbConString, true);
        }
        #endregion

        #region 操作用户信息
        /// <summary>
        /// 获取当前登录用户信息
        /// </summary>
        public static LoginUserInfo UserInfo
        {
            get
            {
                // Nothing is cached in AppUtils; every access asks LoginUserInfo.GetInstance()
                // again.
                return LoginUserInfo.GetInstance();
            }
        }
        #endregion

        #region 系统参数
        /// <summary>
        /// 系统参数
        /// </summary>
        public static SysConfig SysCon
        {
            get
            {
                return SysConfig.GetInstance();
            }
        }  
        #endregion

        #region 取得小数位精度

        /// <summary>
        /// 系统小数精度处理对象
        /// </summary>
        public static DataDigits DataDigits
        {
            get
            {
                //------------------------------------------
                //从基础数据缓存中取  小数位精度 配置数据
                //------------------------------------------
                DataTable dtPrec = BaseInfoCache.GetPrec(UserInfo.AcntCode, UserInfo.DbConString, UserInfo.UserID);
                // Only the first row of the precision table is used. A null or empty table passes
                // null to DataDigits.
                IHashObject hashPrec = dtPrec == null || dtPrec.Rows.Count == 0 ? null : dtPrec.Rows[0].ConvertDataRowToHashObject();
                return new DataDigits(hashPrec);
            }
        }
        #endregion
        
        
        #region 取得SKU类型相关设置

        /// <summary>
        /// SKU名称类型配置
        /// </summary>
        public static SkuType SkuType
        {
            get
            {
                // The SKU type table is fetched again on every access and converted to a list.
                // SkuType then looks up the entries with typeid 1 and 2.
                DataTable dtSkuType = BaseInfoCache.GetSKUType(UserInfo.AcntCode, UserInfo.DbConString, UserInfo.UserID);
                
                IList lstSkuType = dtSkuType.ConvertDataTableToList();
                //-----------------------------
                //存储SKU类型配置对象
                //-----------------------------
                return new SkuType(lstSkuType);
            }
        } 


        #endregion

        #region 获取本机配置信息
        /// <summary>
        /// 获取CPUID
        /// </summary>
        /// <returns></returns>
        private static String GetCPUID()
        {
            string cpuInfo = string.Empty;

            //先到内存中查询是否已经存在返回值
            object chInfo = HttpContext.Current.Application["CPUID"];
            // This reads application state under the key "CPUID", which needs HttpContext.Current
            // to be non-null, that is, inside a request.
            cpuInfo = chInfo != null ? chInfo.ToString() : "";

            // WMI is queried only when no value is stored. This method does not store the result
            // itself; GetCompanyInfo does.
            if (string.IsNullOrEmpty(cpuInfo))
            {
                ManagementClass mc = new ManagementClass("Win32_Processor");
                ManagementObjectCollection moc = mc.GetInstances();
                foreach (ManagementObject mo in moc)
                {
                    // The ProcessorId of every processor is appended with no separator. Two
                    // processors give their two ids run together.
                    cpuInfo = cpuInfo + mo.Properties["ProcessorId"].Value.ToString();
                }
            }
            return cpuInfo;
        }
        /// <summary>
        /// 获取硬盘ID
        /// </summary>
        /// <returns></returns>
        private static String GetHDDID()
        {
            string HDDInfo = string.Empty;
            object hdInfo = HttpContext.Current.Application["HDDID"];
            
            HDDInfo = hdInfo != null ? hdInfo.ToString() : "";

            if (string.IsNullOrEmpty(HDDInfo))
            {
                ManagementClass mc = new ManagementClass("Win32_DiskDrive");
                ManagementObjectCollection moc = mc.GetInstances();
                foreach (ManagementObject mo in moc)
                {
                    // Each disk's Model is appended in turn. The (string) cast yields null for a
                    // null value, and concatenation treats null as empty.
                    HDDInfo = HDDInfo + (string)mo.Properties["Model"].Value;
                }
            }
            return HDDInfo;
        }
        /// <summary>
        /// 取得MAC地址标识
        /// </summary>
        /// <returns></returns>
        private static string GetMACID()
        {
            string MACInfo = string.Empty;

            // MACInfo was just set to empty, so this branch always runs.
            if (string.IsNullOrEmpty(MACInfo))
            {
                ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
                ManagementObjectCollection moc2 = mc.GetInstances();
                foreach (ManagementObject mo in moc2)
                {
                    // Only adapters with IPEnabled true contribute an address. Every
                    // ManagementObject is disposed after it is read.
                    if ((Boolean)mo["IPEnabled"] == true)
                        MACInfo = MACInfo + mo["MacAddress"].ToString();
                    mo.Dispose();
                }
            }
           
            //仅取17位
            if (MACInfo.Length > 17)
            {
                // Addresses from several adapters are concatenated without separators. Keeping 17
                // characters keeps exactly one address written as six two-digit groups with five
                // colons (6×2+5=17).
                MACInfo = MACInfo.Substring(0, 17);
            }
            //把":"替换成"-"
            MACInfo = MACInfo.Replace(':', '-');
            // Colons become hyphens, so the stored ID uses the hyphen-separated form.
            return MACInfo;
        }
        /// <summary>
        /// 取得本台机器的硬件信息
        /// </summary>
        private static void GetCompanyInfo()
        {
            // Each key is checked before Application.Lock, so the lock guards only the write. Two
            // requests that both see null will both compute, and the later write wins.
            if (HttpContext.Current.Application["CPUID"] == null)
            {
                HttpContext.Current.Application.Lock();                
                HttpContext.Current.Application["CPUID"] = GetCPUID();
                HttpContext.Current.Application.UnLock();
            }

            if (HttpContext.Current.Application["HDDID"] == null)
            {
                HttpContext.Current.Application.Lock();
                HttpContext.Current.Application["HDDID"] = GetHDDID();
                HttpContext.Current.Application.UnLock();
            }

            if (HttpContext.Current.Application["MACID"] == null)
            {
                HttpContext.Current.Application.Lock();
                HttpContext.Current.Application["MACID"] = GetMACID();
                HttpContext.Current.Application.UnLock();
            }
        }
        #endregion
    }
}
