/*
 * Session-scoped view of the current operator. Identity, database and connection string live
 * directly in the ASP.NET session. Everything else, such as rights, names and defaults, comes from
 * a per-user record built by GetUserData and held in UserCacheTools. GetUserData reads the
 * Gp_GetAUserLim row for the session user and adds department and SType names, and the many
 * properties below read keys from that record. After user data changes, call InvalidateCache or
 * InvalidateUserCache so that the server cache and the client caches are both refreshed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Utils;

namespace CarpaServer
{
    public static class UserInfo
    {
        /// <summary>
        /// Created once in the static constructor with GetUserData as its loader; Data returns the
        /// record this cache supplies.
        /// </summary>
        static UserCacheTools<IHashObject> userCacheTools;
        static UserInfo()
        {
            userCacheTools = new UserCacheTools<IHashObject>(GetUserData);
        }

        public static IHashObject Data
        {
            get { return userCacheTools.Data; }
        }

        static IHashObject GetUserData(String userID)
        {
            // Manager mode gets an empty record, so every property below falls back to its default
            // value.
            if (Tray.TrayAppUtils.IsManager) return new HashObject();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IHashObject item = new HashObject();
                // The procedure is called with the session UserID. If it returns no rows, the
                // empty record is returned and the name lookups are skipped; otherwise every
                // column of the first row becomes a key in the record.
                DataTable limit = dbHelper.ExecuteProcedure("Gp_GetAUserLim", UserID);
                if (limit.Rows.Count == 0)
                {
                    return item;
                }
                foreach (DataColumn column in limit.Columns)
                {
                    item[column.ColumnName] = limit.Rows[0][column.ColumnName];
                }

                #region 查出部门、业态id和名称
                String CommandText = "SELECT FullName FROM Department WHERE TypeID=@dtypeid";
                // The department and SType names are looked up by the dtypeid and stypeid columns.
                // A missing row gives an empty string, so a filled record always contains
                // departmentname and sfullname.
                dbHelper.AddParameter("@dtypeid", ((IDictionary<string, Object>)item)["dtypeid"].ToString()); // 添加一个参数
                IHashObject row = dbHelper.SelectFirstRow(CommandText); //执行返回第一行
                item.Add(
                    "departmentname",
                    ((row == null) ? string.Empty : row["fullname"].ToString())
                );

                CommandText = "SELECT FullName FROM SType WHERE TypeID=@stypeid";
                dbHelper.AddParameter("@stypeid", ((IDictionary<string, Object>)item)["stypeid"].ToString()); // 添加一个参数
                row = dbHelper.SelectFirstRow(CommandText);
                item.Add(
                    "sfullname",
                    ((row == null) ? string.Empty : row["fullname"].ToString())
                );
                #endregion
                // 把UserID放入缓存是为了可以获取指定用户ID的信息
                item["userID"] = UserID;
                return item;
            }
        }

        /// <summary>
        /// Clears the whole server cache plus the userinfo and operator-limit client caches.
        /// InvalidateUserCache below clears the same client caches but only one user's server
        /// entry.
        /// </summary>
        public static void InvalidateCache()
        {
            userCacheTools.InvalidateCache();
            Galbenia.Web.Script.Settings.InvalidateClientCache("userinfo");
            Galbenia.Web.Script.Settings.InvalidateClientCache(OperatorLimitClientCacheProvider.CacheName);
        }

        public static void InvalidateUserCache(String UserID)
        {
            userCacheTools.InvalidateUserCache(UserID);
            Galbenia.Web.Script.Settings.InvalidateClientCache("userinfo");
            Galbenia.Web.Script.Settings.InvalidateClientCache(OperatorLimitClientCacheProvider.CacheName);
        }

        public static String lim
        {
            get { return Data.GetValue<string>("lim"); }
        }

        public static string UserID
        {
            get 
            {
                // session 不能序列化，和其他缓存类的实现方式不同
                // 如果使用其他缓存方式，每一个登录的账户会获取的信息为第一个登录的管理员信息，可以指定其他账户信息
                return HttpContext.Current.Session["userID"] as string; 
            }
            set { HttpContext.Current.Session["userID"] = value; }
        }

        public static string Database
        {
            get { return HttpContext.Current.Session["database"] as string; }
            set
            {
                HttpContext.Current.Session["database"] = value;
                // Setting Database also rebuilds the session connection string by replacing every
                // occurrence of AppUtils.DefaultDatabase in the master connection string with the
                // new name. A later direct ConnectionString assignment overrides that result.
                HttpContext.Current.Session["connectionString"] = AppUtils.MasterConnectionString.Replace(
                    AppUtils.DefaultDatabase, value);
            }
        }

        public static string ConnectionString
        {
            // The paged data sources in this code pass this value to their base class, so it needs
            // to be set before they are built.
            get {
                return HttpContext.Current.Session["connectionString"] as string; }
            set { HttpContext.Current.Session["connectionString"] = value; }
        }

        public static string UserCode
        {
            get { return Data.GetValue<string>("usercode"); }
        }

        public static string UserName
        {
            get { return Data.GetValue<string>("fullname"); }
        }
        public static string Password
        {
            get { return Data.GetValue<string>("password"); }
        }
        //dtypeid
        public static string DepartmentID
        {
            get
            {
                // The department and SType IDs and names default to an empty string when the key
                // is missing; the PublicMan properties pass no default.
                string dtypeid = Data.GetValue<string>("dtypeid", string.Empty);
                return dtypeid;
            }
        }
        public static string DepartmentName
        {
            get { return Data.GetValue<string>("departmentname", string.Empty); }
        }

        public static string StypeID
        {
            get
            {
                string stypeid = Data.GetValue<string>("stypeid", string.Empty);
                return stypeid;
            }
        }

        public static string SFullName
        {
            get { return Data.GetValue<string>("sfullname", string.Empty); }
        }

        public static bool IsAdmin
        {
            get
            {
                // Only the exact user ID string 00001 counts as administrator.
                return UserID == "00001";
            }
        }

        /// <summary>
        /// 操作员只能查看、不能修改：没有文件给出这一权限的来源，按无编号的权限处理，除管理员外都只读
        /// </summary>
        public static bool ReadOnly
        {
            get { return !IsAdmin; }
        }

        public static int UserDeRowCount
        {
            // The key is looked up in lower case as userderowcount, with a fallback of 14 when it
            // is absent.
            get { return Data.GetValue<Int32>("userDeRowCount".ToLower(), 14); }
        }

        //存储用户公共管理模块（相当于公共字段）

        /// <summary>
        /// 是否自动弹出
        /// </summary>
        public static bool autowindow
        {
            // True only when the stored value is exactly 1; 0 or any other number gives false.
            get { return Data.GetValue<Int32>("autowindow") == 1 ? true : false; }
        }

        /// <summary>
        /// 是否提示小广播
        /// </summary>
        public static bool playmsg
        {
            // Same rule as autowindow: only a stored 1 gives true.
            get { return Data.GetValue<Int32>("playmsg") == 1 ? true : false; }
        }

        /// <summary>
        /// 基本资料-品牌类型的公共管理模块（品牌类型编码）
        /// </summary>
        public static string PublicManBty
        {
            // Each PublicMan property reads one m-prefixed key from the cached record; for
            // example, PublicManBty reads mbtypeid. No default is passed, so a missing key gives
            // whatever GetValue returns for it.
            get { return Data.GetValue<string>("mbtypeid"); }
        }

        /// <summary>
        /// 基本资料-品牌类型2的公共管理模块
        /// </summary>
        public static string PublicManBty2
        {
            get { return Data.GetValue<string>("mbtypeid2"); }
        }

        /// <summary>
        /// 基本资料-车辆类型的公共管理模块
        /// </summary>
        public static string PublicManEty
        {
            get { return Data.GetValue<string>("metypeid"); }
        }

        /// <summary>
        /// 基本资料-交修类型的公共管理模块
        /// </summary>
        public static string PublicManKty
        {
            get { return Data.GetValue<string>("mktypeid"); }
        }
        /// <summary>
        /// 基本资料-部门类型的公共管理模块
        /// </summary>
        public static string PublicManDty
        {
            get { return Data.GetValue<string>("mdtypeid"); }
        }

        /// <summary>
        /// 基本资料-零件类型的公共管理模块
        /// </summary>
        public static string PublicManPty
        {
            get { return Data.GetValue<string>("mptypeid"); }
        }

        /// <summary>
        /// 基本资料-收费类型的公共管理模块
        /// </summary>
        public static string PublicManAty
        {
            get { return Data.GetValue<string>("matypeid"); }
        }

        /// <summary>
        /// 基本资料-燃油配置的公共管理模块
        /// </summary>
        public static string PublicManFty
        {
            get { return Data.GetValue<string>("mftypeid"); }
        }

        /// <summary>
        /// 基本资料-项目类型的公共管理模块
        /// </summary>
        public static string PublicManIty
        {
            get { return Data.GetValue<string>("mitypeid"); }
        }

        /// <summary>
        /// 基本资料-收款类型的公共管理模块
        /// </summary>
        public static string PublicManCty
        {
            get { return Data.GetValue<string>("mctypeid"); }
        }

        /// <summary>
        /// 基本资料-结算代码的公共管理模块
        /// </summary>
        public static string PublicManSty
        {
            get { return Data.GetValue<string>("mstypeid"); }
        }



        /// <summary>
        /// 本市品牌类型
        /// </summary>
        public static string PublicManBtyM
        {
            // The M-suffixed properties read their counterpart's key with an m appended; for
            // example, PublicManBtyM reads mbtypeidm.
            get { return Data.GetValue<string>("mbtypeidm"); }
        }

        /// <summary>
        /// 本市品牌类型2
        /// </summary>
        public static string PublicManBty2M
        {
            get { return Data.GetValue<string>("mbtypeid2m"); }
        }

        /// <summary>
        /// 本市车辆类型
        /// </summary>
        public static string PublicManEtyM
        {
            get { return Data.GetValue<string>("metypeidm"); }
        }

        /// <summary>
        /// 本市交修类型
        /// </summary>
        public static string PublicManKtyM
        {
            get { return Data.GetValue<string>("mktypeidm"); }
        }

        /// <summary>
        /// 本市部门类型
        /// </summary>
        public static string PublicManDtyM
        {
            get { return Data.GetValue<string>("mdtypeidm"); }
        }

        /// <summary>
        /// 本市零件类型
        /// </summary>
        public static string PublicManPtyM
        {
            get { return Data.GetValue<string>("mptypeidm"); }
        }

        /// <summary>
        /// 本市收费类型
        /// </summary>
        public static string PublicManAtyM
        {
            get { return Data.GetValue<string>("matypeidm"); }
        }

        /// <summary>
        /// 本市燃油配置
        /// </summary>
        public static string PublicManFtyM
        {
            get { return Data.GetValue<string>("mftypeidm"); }
        }

        /// <summary>
        /// 本市项目类型
        /// </summary>
        public static string PublicManItyM
        {
            get { return Data.GetValue<string>("mitypeidm"); }
        }

        /// <summary>
        /// 本市收款类型
        /// </summary>
        public static string PublicManCtyM
        {
            get { return Data.GetValue<string>("mctypeidm"); }
        }

        /// <summary>
        /// 本市结算代码
        /// </summary>
        public static string PublicManStyM
        {
            get { return Data.GetValue<string>("mstypeidm"); }
        }

    }
}
