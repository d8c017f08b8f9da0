/*
 * Web methods serving the client with cached base-info records and children, business data
 * providers, and JSON-file-stored settings. The settings are grid filters, query conditions and
 * report execution counts, and each store is chosen by a fixed name constant. The import methods
 * run caller-supplied SQL through the DbHelper from SelfDataAppUtils after CheckSql rejects
 * statements that contain listed keywords as whole words. They dispose the helper even when
 * execution throws.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using Galbenia.Web.Ajax;
using Galbenia.Web.Common;
using Galbenia.Web.Script;
using Galbenia.Web.Script.UI;
using Galbenia.XiWa.Script;
using Galbenia.XiWa.Script.Internal;

namespace Galbenia.XiWa.Script {
    /// <summary>
    /// Web data service通过Web service为界面提供服务.
    /// </summary>
    public class XWDataService : WebService {
        /// <summary>
        /// Store name under which grid filters are kept, keyed by config GUID.
        /// </summary>
        const string STR_FilterField = "Filter";

        /// <summary>
        /// 根据指定的基本信息类型名和键值, 获取相关的基本信息记录集.
        /// </summary>
        [WebMethod, NeedSyncProxy]
        public IHashObject GetCache(string typeName, object[] keyValues) {
            XWProfileCache cache = XWProfileCache.Current;
            XWBaseInfoCache bic = null;
            bic = cache.GetBaseInfoCache(typeName);
            // A missing cache is invalidated and read again, which the code expects to leave a
            // loaded cache for the type.
            if (bic == null) {
                cache.InvalidateBaseInfoCache(typeName);
                bic = cache.GetBaseInfoCache(typeName);
            }

            IHashObject result = new HashObject();
            // Each key is cast to string, so a non-string element throws; empty keys are skipped
            // and repeats are looked up once, e.g. ["A", "", "A", "B"] yields entries for A and B
            // only.
            foreach (string value in keyValues) {
                if (!string.IsNullOrEmpty(value)) {
                    if (!result.ContainsKey(value)) {
                        result[value] = bic.GetRecord(value);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 获取指定类型指定上级的子级数据.
        /// </summary>
        [WebMethod]
        public IList GetBaseInfoChildren(string typeName, string parentId) {
            // Returns null when no host service is configured.
            if (XWSettings.HostService == null) {
                return null;
            }
            else {
                IHashObjectList list = XWSettings.HostService.GetBaseInfoChildren(typeName, parentId);
                return (IList)list;
            }
        }

        [WebMethod]
        public IList GetGridFilters(string configGUID) {
            IList list = new UIConfigJsonFileStore(XWDataService.STR_FilterField).LoadData(configGUID) as IList;
            // Missing or non-list data yields an empty list, so the client always gets a list.
            if (list == null) {
                return new HashObjectList();
            }
            else {
                return list;
            }
        }

        [WebMethod]
        public void SaveGridFilters(string configGUID, IList hol) {
            new UIConfigJsonFileStore(XWDataService.STR_FilterField).SaveData(configGUID, hol);
        }

        [WebMethod, NeedSyncProxy]
        public string GetBusinessData(string displayName, object param) {
            // Unknown provider names return null instead of throwing.
            if (!XWSettings.BusinessDataProviders.ContainsKey(displayName)) {
                return null;
            }

            IXWBusinessDataProvider provider = XWSettings.BusinessDataProviders[displayName];

            // param must be an IHashObject or the cast throws InvalidCastException.
            return provider.GetData((IHashObject)param);

        }

        [WebMethod, NeedSyncProxy]
        public object GetBusinessParams(string displayName) {
            if (!XWSettings.BusinessDataProviders.ContainsKey(displayName)) {
                return null;
            }

            IXWBusinessDataProvider provider = XWSettings.BusinessDataProviders[displayName];

            return provider.GetParams();

        }

        const string STRING_REPORTLIMIT = "ReportLimit";
        [WebMethod]
        public void SaveReportRecord(string billNo, int count) {
            // The given count is stored as is, replacing any earlier record for the bill number;
            // nothing is added to the previous value.
            IHashObject data = new HashObject();
            data.Add(STRING_RECORDCOUNT, count);
            // This store is opened with the extra false argument, the same way
            // GetReportRecordCount reads it.
            new UIConfigJsonFileStore(XWDataService.STRING_REPORTLIMIT, false).SaveData(billNo, data);
        }

        const string STRING_REPORTLIMITBYUSERID = "ReportLimitByUserId";
        const string STRING_USERID = "UserId";
        /// <summary>
        /// 保存筛选执行次数
        /// </summary>
        [WebMethod]
        public void SaveReportRecordByUserId(string billNo, int count) {
            IHashObject data = new HashObject();
            data.Add(XWDataService.STRING_RECORDCOUNT, count);
            // The logged-in user's GUID is saved next to the count in the record keyed by bill
            // number.
            data.Add(XWDataService.STRING_USERID, InternalUtils.GetLoginUserGuid());

            new UIConfigJsonFileStore(XWDataService.STRING_REPORTLIMITBYUSERID).SaveData(billNo, data);
        }

        const string STRING_RECORDCOUNT = "RecordCount";
        /// <summary>
        /// 根据当前登陆用户Id读取筛选执行次数 
        /// </summary>
        [WebMethod]
        public int GetReportRecordCountByUserId(string billNo) {
            object recordObj = new UIConfigJsonFileStore(XWDataService.STRING_REPORTLIMITBYUSERID).LoadData(billNo);
            // No saved record gives a count of 0; otherwise RecordCount is converted to int.
            if (recordObj == null)
                return 0;
            else
                return Convert.ToInt32(((IHashObject)recordObj)[XWDataService.STRING_RECORDCOUNT]);
        }

        [WebMethod]
        public int GetReportRecordCount(string billNo) {

            object recordObj = new UIConfigJsonFileStore(XWDataService.STRING_REPORTLIMIT, false).LoadData(billNo);
            if (recordObj == null)
                return 0;
            else
                return Convert.ToInt32(((IHashObject)recordObj)[XWDataService.STRING_RECORDCOUNT]);
        }

        const string STRING_QUERYCONDITION = "QueryCondition";
        [WebMethod]
        public IList GetQueryConfig(string configGUID) {
            object data = new UIConfigJsonFileStore(XWDataService.STRING_QUERYCONDITION).LoadData(configGUID);
            // Stored lists are returned directly; a stored array is copied into a List<string>
            // with each element cast to string, and a null result, such as for a null GUID,
            // returns null.
            if (data is IList)
                return (IList)data;
            else {
                object[] objectData = ((object[])data);
                if (objectData != null) {                // GUID=null时的情况
                    IList list = new List<string>();
                    foreach (string d in objectData) {
                        list.Add(d);
                    }

                    return list;
                }
                else {
                    return null;
                }
            }
        }

        [WebMethod]
        public void SaveQueryConfig(string configGUID, IList list) {
            new UIConfigJsonFileStore(XWDataService.STRING_QUERYCONDITION).SaveData(configGUID, list);
        }
        #region 引入功能
        /// <summary>
        /// 查询数据
        /// </summary>
        /// <param name="sql">查询语句 </param>
        /// <returns>数据</returns>
        [WebMethod(EnableSession = true)]
        public object QueryImportData(string sql) {
            // If any of these words appears as a whole word, the SQL is stopped before it reaches
            // the database.
            string[] keywords = new string[]{
                                                "delete",
                                                "truncate",
                                                "drop",
                                                "alter",
                                                 "delete",
                                                "update",
                                                "insert"
                                            };
            this.CheckSql(sql, keywords);

            DbHelper helper = SelfDataAppUtils.CreateDbHelper();

            try {
                DataTable db = helper.ExecuteSQL(sql);
                // All rows are converted, from index 0 through the row count.
                object result = DbHelper.DataTableToItemList(db, 0, db.Rows.Count);
                return result;
            }
            finally {
                if (helper != null)
                    helper.Dispose();
            }
        }

        /// <summary>
        /// 执行数据库脚本
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <returns>操作数量</returns>
        [WebMethod(EnableSession = true)]
        public int RunImportData(string sql) {
            // Only truncate, drop and alter are refused here, so insert, update and delete
            // statements can run; the result is the affected-row count.
            string[] keywords = new string[]{ 
                                                "truncate",
                                                "drop",
                                                "alter"
                                            };

            this.CheckSql(sql, keywords);

            DbHelper helper = SelfDataAppUtils.CreateDbHelper();

            try {
                int count = helper.ExecuteNonQuerySQL(sql);
                return count;
            }
            finally {
                if (helper != null)
                    helper.Dispose();
            }
        }

        /// <summary>
        /// 检查是否存在关键字
        /// </summary>
        /// <param name="sql">生成SQL</param>
        /// <param name="keywords">关键字</param>
        private void CheckSql(string sql, string[] keywords) {
            foreach (string keyword in keywords) {
                // The SQL is lowercased before matching, so "DROP" is caught as "drop"; a null sql
                // throws NullReferenceException.
                if (this.IsKeywordExist(sql.ToLower(), keyword))
                    throw new Exception(string.Format("【{0}】为非法字符，无法执行!", keyword));
            }
        }

        private bool IsKeywordExist(string sql, string keyword) {
            // Word boundaries make the match whole-word: "update t" matches "update" but
            // "updated_at" does not; Regex.Escape keeps the keyword literal.
            return Regex.IsMatch(sql, @"\b" + Regex.Escape(keyword) + @"\b");
        }
        #endregion
    }
}
