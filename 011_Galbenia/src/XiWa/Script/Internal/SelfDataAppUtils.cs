/*
 * Holds the table names for custom data and builds the DbHelper used by import queries from a
 * value read out of the current session.
 */
using System;
using Galbenia.Web.Script;
using System.Web;

namespace Galbenia.XiWa.Script.Internal {
    /// <summary>
    /// 自定义数据辅助类
    /// </summary>
    internal static class SelfDataAppUtils {
        // 自定义表存取的表名
        // 存视图类型表名
        internal static string XWSelfDataTypeTable = "xw_SelfDataType";
        // 存视图自定义数据表名
        internal static string XWSelfDataTable = "xw_SelfData";

        /// <summary>
        /// 在只有一个数据链接的情况下支持主备数据库
        /// </summary>
        internal static DbHelper CreateDbHelper() {
            string connectionString = GetConnectionString();

            return new DbHelper(connectionString, true);
        }

        // 取数据库数据库连接
        internal static string GetConnectionString() {
            // When UseXiWa3 is off the method returns null without reading the session.
            if (!XWSettings.UseXiWa3) {
                return null;
            }

            // 取当前帐套
            object profileKeyObj = System.Web.HttpContext.Current.Session[XWSettings.ProfileKeySessionVarName];
            // Needs an HTTP context with session state; a missing profile key throws instead of
            // returning an empty value.
            if (profileKeyObj == null) {
                throw new Exception("会话中未指定帐套值!");
            }

            string profileKeyValue = profileKeyObj.ToString();

            return profileKeyValue;
        }
    }
}
