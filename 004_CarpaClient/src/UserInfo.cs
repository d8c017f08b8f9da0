using System;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common.Internal;
using Carpa.Net;
using System.Windows.Threading;
using System.Windows.Controls;

namespace CarpaClient
{
    /// <summary>
    /// Cache consumer for the signed-in user's details. The static members read userList, so
    /// SetData must have run before they are used.
    /// </summary>
    public class UserInfo : IClientCacheConsumer
    {
        #region 声明常量

        public const string CacheName = "userinfo"; //客户端缓存中键名：用户信息

        #endregion 声明常量
        #region 声明变量

        private static IHashObject userList;

        /// <summary>登录日期：本操作员的资料首次送到时(即登录时)的日期</summary>
        private static string loginDate;

        #endregion 声明变量
        #region 接口实现

        /// <summary>
        /// Accepts only an IHashObject. Any other cached value throws instead of replacing the user
        /// data.
        /// </summary>
        public void SetData(object value)
        {
            if (!(value is IHashObject))
            {
                throw new Exception(string.Format("不可预期的缓存值", ""));
            }
            IHashObject data = (IHashObject)value;
            // A re-send of the same operator's data (the server invalidates it after a change)
            // keeps the day of login; another operator's data is a new login.
            if (loginDate == null || userList == null || data.GetValue<string>("userID", string.Empty) != UserID)
            {
                loginDate = DateTime.Today.ToString("yyyy-MM-dd");
            }
            userList = data;
        }

        #endregion 接口实现

        #region 当前用户权限 类型

        /// <summary>当前操作员的权限字符串(LimitUtils.GetLimit 读取的)</summary>
        public static string lim
        {
            get { return CarpaClient.Common.LimitUtils.UserLimit; }
        }

        /// <summary>销售类型</summary>
        public static string StypeID
        {
            get
            {
                return userList.GetValue<string>("stypeid", string.Empty);
            }
        }

        /// <summary>
        /// The branch the operator signed in to, and its name (the server's session BranchID and
        /// BranchName, sent with the user's data as "branchid" and "branchname").
        /// </summary>
        public static string BranchID
        {
            get { return userList.GetValue<string>("branchid", string.Empty); }
        }

        public static string BranchName
        {
            get { return userList.GetValue<string>("branchname", string.Empty); }
        }

        /// <summary>锁屏时间</summary> 
        public static string LockScreenTime
        {
            get
            {
                return userList.GetValue<string>("lockscreentime", string.Empty);
            }
            set
            {
                userList["lockscreentime"] = value;
            }
        }
        /// <summary>
        /// Kept in this process only; it is not stored in the cached user data.
        /// </summary>
        static bool isLocking = false;
        /// <summary>是否锁屏中</summary> 
        public static bool IsLocking
        {
            get
            {
                return isLocking;
            }
            set
            {
                isLocking = value;
            }
        }
        /// <summary>门市名称</summary>
        public static string SFullName
        {
            get
            {
                return userList.GetValue<string>("sfullname", string.Empty);
            }
        }

        /// <summary>销售最低折扣</summary>
        public static decimal LowlimtSaleDiscount
        {
            get
            {
                // Returns 0 when the cache has no value.
                return userList.GetValue<decimal>("lowlimtSaleDiscount", 0);
            }
        }

        /// <summary>采购最低折扣</summary>
        public static decimal LowlimtBuyDiscount
        {
            get
            {
                return userList.GetValue<decimal>("lowlimtBuyDiscount", 0);
            }
        }

        #endregion 当前用户权限类型

        #region 当前用户基本类型

        /// <summary>现用户编号</summary>
        public static string UserID
        {
            get
            {
                return userList.GetValue<string>("userID", string.Empty);
            }
        }

        /// <summary>登录日期(yyyy-MM-dd)：新单据、查询条件的默认日期</summary>
        public static string LoginDate
        {
            get
            {
                return loginDate;
            }
        }

        /// <summary>
        /// 当前账套的数据库名(服务端会话的 Database，随用户资料以 "database" 送来)
        /// </summary>
        public static string DataBase
        {
            get
            {
                return userList.GetValue<string>("database", string.Empty);
            }
        }

        /// <summary>
        /// 当前账套名：登录的账套即其数据库（DataBase），备份文件以它命名（"DB" + 账套名 + 时间.bak）
        /// </summary>
        public static string AccountName
        {
            get
            {
                return DataBase;
            }
        }

        /// <summary>现用户账号</summary>
        public static string UserCode
        {
            get
            {
                return userList.GetValue<string>("usercode", string.Empty);
            }
        }

        /// <summary>现用户姓名</summary>
        public static string UserName
        {
            get
            {
                return userList.GetValue<string>("fullname", string.Empty);
            }
        }

        /// <summary>现用户部门编号</summary>
        public static string DepartmentID
        {
            get
            {
                return userList.GetValue<string>("dtypeid", string.Empty);
            }
        }

        /// <summary>现用户部门名称</summary>
        public static string DepartmentName
        {
            get
            {
                return userList.GetValue<string>("departmentname", string.Empty);
            }
        }

        /// <summary>是否超级管理员</summary>
        public static bool IsSuperAdmin
        {
            get
            {
                // The super administrator is the user with ID "00001".
                return UserID == "00001";
            }
        }
        #endregion 当前用户基本类型

        /// <summary>
        /// The ids of the operators who have a login, as the server lists them now (MainService's
        /// GetAllLoginUser; its rows are the operators' ids). The finance pages refuse their
        /// function when the current operator is not among them.
        /// </summary>
        public static System.Collections.Generic.IList<string> GetAllLoginUser()
        {
            var ids = new System.Collections.Generic.List<string>();
            System.Collections.IList rows = new CarpaServer.Proxy.MainServiceProxy().GetAllLoginUser();
            if (rows != null)
            {
                foreach (object row in rows)
                {
                    if (row != null) ids.Add(row.ToString());
                }
            }
            return ids;
        }

        /// <summary>
        /// The JSON text of the given rows or record, in the same wire format the server speaks: a
        /// page keeps it as a snapshot of the data it was given, to compare with later.
        /// </summary>
        public static string SerializeHashObject(object data)
        {
            return new Galbenia.Web.Ajax.JavaScriptSerializer().Serialize(data);
        }
    }
}
