/*
 * Serves report pages. Initialize puts into the page Context the current operator's saved query
 * schemas for QueryModuleId, default and operator date ranges, a field-to-table map, the module id
 * and a fresh data-source key. The web methods load schema details and module names and build
 * chart series. GetChartData2 runs a summary procedure through ReportQueryWrapper. GetChartData
 * regroups a list cached in the session, resolving keys to display values through the profile
 * base-info cache by field prefix. ReportTemplateService takes the module id from PageParams,
 * picks the chart grid data source and adds lookups for prices, operators, branches and assist
 * names.
 */
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System;
using CarpaClient.SysUtils;
using CarpaServer.DbPage;
using CarpaServer.SaleSystem;
using System.Collections;
using Galbenia.Web;
using System.Data;
using System.Text;

namespace CarpaServer.SysUtils
{
    public abstract class ReportServiceBase : FzDrpButtonBasePageService
    {
        /// <summary>
        /// Supplied by each subclass. Initialize uses it for the schema list and table map and
        /// publishes it as __QueryModuleId__, which GetChartData2 later reads back from its
        /// queryParams.
        /// </summary>
        protected abstract int QueryModuleId { get; }
        public override void Initialize()
        {
            base.Initialize();
            Context["OprtQuerySchema"] = GetOprtQuerySchema(QueryModuleId);
            Context["InitTimeRange"] = GetInitTimeRange();
            Context["OprTimeRange"] = GetOprTimeRange();
            Context["TableNames"] = GetQueryTableName(this.QueryModuleId);
            Context["__QueryModuleId__"] = this.QueryModuleId;
            // A new GUID on every Initialize; GetCacheData reads this value back from Context and
            // prepends it to the caller's key, so cached entries are scoped to this page instance.
            Context["__DsKey__"] = Guid.NewGuid().ToString();
        }

        [WebMethod, NeedSyncProxy]
        public IHashObjectList GetQuerySchemaDetailData(int QueryId)
        {
            StringBuilder sb = new StringBuilder();
            // Joins QueryField to the detail rows of one schema owned by the current user,
            // matching on both QueryFieldId and QueryModuleId so a field id only matches within
            // the schema's own module; each row gives the field name, saved value and control
            // type.
            sb.Append("SELECT f.FieldName,tmp.QueryFieldValue,f.ControlType FROM QueryField f JOIN ( ");
            sb.Append("SELECT a.QueryModuleId,b.QueryFieldId,b.QueryFieldValue FROM QuerySchema a JOIN  ");
            sb.AppendFormat("QuerySchemaDetail b ON a.QuerySchemaId = b.QuerySchemaId WHERE a.OprId={0} AND a.QuerySchemaId={1}) tmp ", AppUtils.UserInfo.UserID, QueryId);
            sb.Append("ON f.QueryFieldId = tmp.QueryFieldId AND f.QueryModuleId = tmp.QueryModuleId ");

            using (DbHelper dh = AppUtils.CreateDbHelper())
            {
                return dh.Select(sb.ToString());
            }
        }
        
        [NeedSyncProxy,WebMethod]
        public IHashObjectList GetOprtQuerySchema(int queryModuleId)
        {
            // A placeholder row with id -1 is unioned in front, so the list has at least one entry
            // even when the operator has saved no schema for this module.
            string sql = "SELECT -1 QuerySchemaId,'请选择查询方案' SchemaName union all  SELECT QuerySchemaId,SchemaName FROM QuerySchema WHERE OprId='" + AppUtils.UserInfo.UserID + "' and QueryModuleId=" + queryModuleId;
            using (DbHelper dh = AppUtils.CreateDbHelper())
            {
                return dh.Select(sql);
            }
        }

        [NeedSyncProxy, WebMethod]
        public IHashObject GetModuleName(int queryModuleId)
        {
            string sql = string.Format("SELECT ModuleName FROM dbo.QueryModule WHERE QueryModuleId = {0} ", queryModuleId);
            using (DbHelper dh = AppUtils.CreateDbHelper())
            {
                IHashObject result = dh.SelectFirstRow(sql);
                // An unknown module id yields an empty object instead of null, so callers can read
                // ModuleName without a null check.
                if (result == null)
                {
                    result = new HashObject();
                }
                return result;
            }
        }

        public virtual IHashObject GetQueryTableName(int queryModuleId)
        {
            // The __DaysLimit__ token is stripped from TableName in SQL; the rows are then folded
            // into one object keyed by field name, with missing names or tables becoming empty
            // strings.
            string sql = "SELECT FieldName, replace(TableName, '__DaysLimit__', '') TableName FROM QueryField WHERE QueryModuleId = " + queryModuleId;
            IHashObject param = new HashObject();
            IHashObjectList result = null;
            using (DbHelper dh = AppUtils.CreateDbHelper())
            {
                result = dh.Select(sql);
            }
            if (result != null)
            {
                foreach (HashObject ho in result)
                {
                    param.Add(ho.GetValue<string>("fieldname", ""), ho.GetValue<string>("tablename", ""));
                }
            }
            return param;
        }
        /// <summary>
        /// 清除自己的缓存数据
        /// </summary>
        /// <param name="cacheKey"></param>
        [NeedSyncProxy,WebMethod]
        public void ClearSelfCache(string cacheKey)
        {
            SessionCacheManager.Remove(cacheKey);
        }


        /// <summary>
        /// Returns 0, so GetOprTimeRange takes its empty branch and the operator range published by
        /// Initialize is an empty object.
        /// </summary>
        protected int GetCurrentOprQueryDays()
        {
            return 0;
        }

        protected HashObject GetInitTimeRange()
        {
            HashObject hash = new HashObject();
            // Default range: BeginDate comes from AppUtils.CheckMonthProcDate and EndDate is the
            // current date.
            hash["BeginDate"] = AppUtils.CheckMonthProcDate();
            hash["EndDate"] = AppUtils.GetCruDate();
            return hash;
        }

        protected HashObject GetOprTimeRange()
        {
            int queryDay = GetCurrentOprQueryDays();
            if (queryDay == 0)
            {
                return new HashObject();
            }
            // With queryDay = 7 the range starts seven days before today; the format string writes
            // a literal 00:00:00, so both ends are truncated to midnight.
            DateTime now = DateTime.Now.AddDays(-queryDay);

            HashObject hash = new HashObject();
            hash["BeginDate"] = now.ToString("yyyy-MM-dd 00:00:00");
            hash["EndDate"] = DateTime.Now.ToString("yyyy-MM-dd 00:00:00");

            return hash;
        }

        /// <summary>
        /// 图表数据加载
        /// </summary>
        /// <param name="queryParams"></param>
        /// <param name="axisX"></param>
        /// <param name="axisXTextField"></param>
        /// <param name="axisY"></param>
        /// <param name="ext"></param>
        /// <returns></returns>
        [WebMethod,NeedSyncProxy]
        public IList GetChartData2(IHashObject queryParams, string axisX, string axisXTextField, List<IHashObject> axisY, bool ext)
        {
            IList list = null;

            // Filter values sit in the nested QueryParams object, while the module id and
            // procedure name are read from top-level keys of queryParams.
            IHashObject dataParam = queryParams.GetValue("QueryParams", new HashObject());

            int queryModule = queryParams.GetValue<int>("__QueryModuleId__", 0);
            ReportQueryWrapper wrapper = new ReportQueryWrapper(queryModule, true);
            wrapper.AddQueryParam(dataParam, null);
            wrapper.AddDataRecodeRange(null, null);
            wrapper.AddDataProcParam(queryParams.GetValue<string>("__DataProcName__"));
            // The axisY "key" values, in order, are the columns the summary procedure totals.
            string[] columns = new string[axisY.Count];
            int index = 0;
            foreach (HashObject kvp in axisY)
            {
                columns[index++] = kvp.GetValue<string>("key");
            }

            string axisXField = axisX.ToLower();
            string baseTypeName = null;

            // There are three modes. Without ext and text field, rows are summed by the raw axis
            // field. Without ext but with a text field, the text field's prefix picks the base
            // type and its key and fullname columns. With ext, the axis field's own prefix picks
            // type and key column, and the original axisX is passed as the output name.
            if (!ext)
            {
                if (string.IsNullOrEmpty(axisXTextField))
                {
                    wrapper.AddSummaryParam(axisXField, columns);
                }
                else
                {
                    axisXTextField = axisXTextField.ToLower();
                    baseTypeName = GetBaseInfoTypeName(axisXTextField);
                    wrapper.AddSummaryParam(axisXField, baseTypeName, ReportUtils.ProcessBaseInfoField(baseTypeName, GetBaseInfoKey(axisXTextField)), ReportUtils.ProcessBaseInfoField(baseTypeName, "fullname"), columns);
                }
            }
            else
            {
                baseTypeName = GetBaseInfoTypeName(axisXField);
                axisXField = GetBaseInfoKey(axisXField);
                wrapper.AddSummaryParam(axisXField, baseTypeName, ReportUtils.ProcessBaseInfoField(baseTypeName, axisXField), axisX, columns);
            }

            // The helper is created outside a using block, so the finally clause disposes it even
            // if the procedure or the conversion throws.
            DbHelper dh = AppUtils.CreateDbHelper();
            try
            {
                DataTable dt = wrapper.ExecuteDataSummaryProc(dh);
                list = AppUtils.ConvertDataTableToList(dt);

                foreach (IHashObject item in list)
                {
                    // Rows whose fullname is empty get a fixed placeholder label, so every chart
                    // category has text.
                    if (string.IsNullOrEmpty(item.GetValue<string>("fullname", "")))
                    {
                        item["fullname"] = "无";
                    }
                }
                return list;
            }
            finally
            {
                if (dh != null)
                    dh.Dispose();
            }
        }
        [WebMethod,NeedSyncProxy]
        public IList GetChartData(bool isSelfCache, string sourceId, string axisX, string axisXTextField, List<IHashObject> axisY, string priceTypeField)
        {
            IList list = null;
            // When isSelfCache is false, list stays null and the same CheckError condition applies
            // as for a session entry that has expired.
            if (isSelfCache)
            {
                list = SessionCacheManager.Get(sourceId) as IList;
            }
            AppUtils.CheckError(list == null, "数据缓存没找到,可能是会话超时导致，请重新登录", null);

            string axisXKey = axisX.ToLower();

            // An empty list is returned as is, before list[0] is read below.
            if (list.Count == 0)
                return list;

            // If the rows carry the axis column itself, grouping switches to the base-info key
            // column. For example, axisX "dFullName" becomes key "dtypeid", and GetGroupList then
            // looks up each dtypeid in the dtype cache to read "dfullname". If the column is
            // absent, axisXKey stays the lowercased axisX.
            if (list != null && ((list[0] as IHashObject).ContainsKey(axisXKey)))
            {
                axisXKey = GetBaseInfoKey(axisXKey);
            }

            Dictionary<string, IHashObject> groups = GetGroupList(list, axisXKey, axisX, axisXTextField, axisY);
            IList result = new List<HashObject>();
            foreach (KeyValuePair<string, IHashObject> kvp in groups)
            {
                result.Add(kvp.Value);
            }
            return result;
        }

        /// <summary>
        /// Groups rows by resolved display value. Each group holds the axis value plus running sums
        /// of every axisY column, merged row by row through CreateItem.
        /// </summary>
        private Dictionary<string, IHashObject> GetGroupList(IList list, string axisXKey, string axisX, string axisXTextField, List<IHashObject> axisY)
        {
            Dictionary<string, IHashObject> map = new Dictionary<string, IHashObject>();
            IHashObject obj = null;
            string key = null;
            string value = null;
            foreach (IHashObject row in list)
            {
                key = row.GetValue<string>(axisXKey);
                if (!string.IsNullOrEmpty(key))
                {
                    // A key column that differs from axisX is resolved to axisX's value. When
                    // axisXKey is axisX itself, a text field, if given, is resolved instead;
                    // otherwise the raw value is the group label.
                    if (!axisXKey.Equals(axisX, StringComparison.CurrentCultureIgnoreCase))
                    {
                        key = GetBaseInfoValue(key, axisX.ToLower());
                    }
                    else if (!string.IsNullOrEmpty(axisXTextField))
                    {
                        key = GetBaseInfoValue(key, axisXTextField.ToLower());
                    }
                }
                value = key;
                // Empty keys and failed base-info lookups, which return null, all fall into one
                // placeholder group.
                if (string.IsNullOrEmpty(value))
                {
                    value = "无";
                }
                obj = null;
                if (map.ContainsKey(value))
                {
                    // The group's current totals are passed as sourceRow, and the new item built
                    // from them replaces the old entry in the map.
                    obj = CreateItem(axisX, value, axisY, row, map[value]);
                }
                else
                {
                    obj = CreateItem(axisX, value, axisY, row, null);
                }
                map[value] = obj;
            }

            return map;
        }
        /// <summary>
        /// Fallback column prefix: when a row has no column named after an axisY key, CreateItem
        /// reads "dtbtotal_" plus that key instead.
        /// </summary>
        string _fieldPrefix = "dtbtotal_";
        private IHashObject CreateItem(string axisXName, string axisXValue, List<IHashObject> axisY, IHashObject row, IHashObject sourceRow)
        {
            IHashObject result = new HashObject();
            result[axisXName] = axisXValue;

            string col = null;
            object obj2 = null;
            foreach (IHashObject kvp in axisY)
            {
                // Keys are lowercased, so output columns are lowercase; entries with an empty key
                // are skipped.
                col = kvp.GetValue<string>("key", string.Empty).ToLower();
                if (!string.IsNullOrEmpty(col))
                {
                    obj2 = row.GetValue<object>(col);
                    obj2 = obj2 is DBNull ? 0d : obj2;
                    if (obj2 == null)
                    {
                        obj2 = row.GetValue<object>(this._fieldPrefix + col);
                        obj2 = obj2 is DBNull ? 0d : obj2;
                    }

                    result[col] = Convert.ToDouble(obj2) + (sourceRow == null ? 0 : Convert.ToDouble(sourceRow[col]));
                }
            }

            return result;
        }

   

        /// <summary>
        /// Maps a field name to its base-info key column by prefix. The first entry whose key
        /// prefixes the field wins, so with overlapping prefixes such as "b" and "bc" the
        /// HashObject's iteration order decides. "dfullname" gives "dtypeid"; a field with no
        /// matching prefix gives "typeid".
        /// </summary>
        private string GetBaseInfoKey(string field)
        {
            HashObject h = new HashObject();
            h.Add("k", "typeid");//库房
            h.Add("bc", "branchid");//机构
            h.Add("d", "dtypeid");//店铺
            h.Add("e", "typeid");//员工
            h.Add("b", "typeid");//往来单位
            h.Add("r", "rtypeid");//仓位
            h.Add("pc", "colorid");//颜色
            h.Add("psg", "psgtypeid");//配码组
            h.Add("ps", "colorid");//尺码
            h.Add("p", "typeid");//商品

            foreach (KeyValuePair<string, object> kvp in h)
            {
                if (field.StartsWith(kvp.Key, StringComparison.CurrentCultureIgnoreCase))
                {
                    return kvp.Value as string;
                }
            }
            return "typeid";
        }

        /// <summary>
        /// Uses the same prefixes as GetBaseInfoKey and must stay in step with it, since
        /// GetChartData2 applies both to one field. For example, "dfullname" gives "dtype"; with no
        /// matching prefix the result is "ptype".
        /// </summary>
        private string GetBaseInfoTypeName(string field)
        {
            HashObject h = new HashObject();
            h.Add("k", "stock");//库房
            h.Add("bc", "branch");//机构
            h.Add("d", "dtype");//店铺
            h.Add("e", "employee");//员工
            h.Add("b", "btype");//往来单位
            h.Add("r", "rtype");//仓位
            h.Add("pc", "color");//颜色
            h.Add("psg", "psgtype");//配码组
            h.Add("ps", "size");//尺码
            h.Add("p", "ptype");//商品

            foreach (KeyValuePair<string, object> kvp in h)
            {
                if (field.StartsWith(kvp.Key, StringComparison.CurrentCultureIgnoreCase))
                {
                    return kvp.Value as string;
                }
            }
            return "ptype";
        }

        private string GetBaseInfoValue(string key, string field)
        {
            // The field's prefix picks the cache. The record is looked up by key, and the field's
            // value is returned, or null when no record exists.
            IHashObject row = _GetBaseInfoCache(GetBaseInfoTypeName(field)).GetRecord(key);
            if (row != null)
                return row.GetValue<string>(field);
            return null;
        }

        private XWBaseInfoCache _GetBaseInfoCache(string baseTypeName)
        {
            // _GetBaseInfoConfig throws InvalidOperationException for an empty or unconfigured
            // type name, so that check runs before the cache is touched.
            XWBaseInfoConfig xWBaseInfoConfig = _GetBaseInfoConfig(baseTypeName);
            XWProfileCache profileCache = XWProfileCache.Current;
            XWBaseInfoCache cache = null;
            cache = profileCache.GetBaseInfoCache(baseTypeName);
            // A missing cache is invalidated and fetched once more, which lets the profile cache
            // rebuild it.
            if (cache == null)
            {
                profileCache.InvalidateBaseInfoCache(baseTypeName);
                cache = profileCache.GetBaseInfoCache(baseTypeName);
            }
            return cache;
        }

        private XWBaseInfoConfig _GetBaseInfoConfig(string baseTypeName)
        {
            if (string.IsNullOrEmpty(baseTypeName))
            {
                throw new InvalidOperationException("基本信息的类型名不能为空。");
            }
            XWBaseInfoConfig result = XWSettings.FindBaseInfo(baseTypeName);
            if (result != null)
            {
                return result;
            }
            else
            {
                throw new InvalidOperationException(string.Format("为{0}的基本信息没有找到。", baseTypeName));
            }
        }
        [WebMethod,NeedSyncProxy]
        public void SendParams(IHashObject hash)
        {
            // The grid display mode is stored in the session, defaulting to 3 when the hash has no
            // Send_GridDisplayMode entry.
            SessionCacheManager.Add("GridDisplayMode", hash.GetValue<uint>("Send_GridDisplayMode", 3));
        }
        /// <summary>
        /// 自动生成Grid配置项的ID，如果短时间内请求此方法，获取到同一值
        /// </summary>
        /// <param name="QueryModuleId"></param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public int CreateGridConfigID(string QueryModuleId)
        {
            // The id is built by appending digits as text: the module id, then the current
            // database's dbid, then the employee's rec, and parsing the result. For example, "12"
            // + "7" + "35" gives 12735. A missing row or a query exception yields -1.
            string gridConfigId = QueryModuleId;
            using (DbHelper dh = AppUtils.CreateDbHelper())
            {
                try
                {
                    // System databases are excluded, so only a user database with the current
                    // user's database name matches.
                    string sql = "SELECT * FROM master.dbo.sysdatabases where  name not in ('master','tempdb','model','msdb','pubs','Northwind') and [name] = '{0}'";
                    sql = string.Format(sql, AppUtils.UserInfo.Database);
                    IHashObject row = dh.SelectFirstRow(sql);
                    if (row == null) return -1;
                    gridConfigId += row.GetValue<string>("dbid");
                    sql = "select * from employee where typeid='{0}'";
                    sql = string.Format(sql, AppUtils.UserInfo.UserID);
                    row = dh.SelectFirstRow(sql);
                    if (row == null) return -1;
                    gridConfigId += row.GetValue<string>("rec");
                }
                catch (Exception)
                {
                    return -1;
                }
            }
            // Parsing runs outside the try, so a concatenation that is not numeric or exceeds int
            // range throws here instead of returning -1.
            return int.Parse(gridConfigId);
        }
        [WebMethod]
        public bool IsRoot(string baseTypeName, string recordID)
        {
            XWProfileCache profileCache = XWProfileCache.Current;
            XWBaseInfoCache cache = null;
            cache = profileCache.GetBaseInfoCache(baseTypeName);
            if (cache == null)
            {
                profileCache.InvalidateBaseInfoCache(baseTypeName);
                cache = profileCache.GetBaseInfoCache(baseTypeName);
            }

            IHashObject row = cache.GetRecord(recordID);
            string field = string.Empty;
            // Maps the base type name to its column prefix, for example "btype" to "bsonnum". An
            // unmatched name leaves the prefix empty, so the column read is plain "sonnum".
            switch (baseTypeName)
            {
                case "ktype":
                    field = "k";
                    break;
                case "bctype":
                    field = "bc";
                    break;
                case "dtype":
                    field = "d";
                    break;
                case "atype":
                    field = "a";
                    break;
                case "etype":
                    field = "e";
                    break;
                case "btype":
                    field = "b";
                    break;
            }
            field = string.Format("{0}sonnum", field);
            int sonnum = row.GetValue<int>(field, 0);
            // The record counts as a root when its child count is 0 or the column is absent, since
            // the default is 0.
            return sonnum == 0;
        }
    }

    public class ReportTemplateService : ReportServiceBase
    {
        public override void Initialize()
        {
            base.Initialize();
            setDataSource();
        }
        protected override int QueryModuleId
        {
            // Read from PageParams and 0 when absent; the base Initialize uses it before
            // setDataSource runs.
            get { return PageParams.GetValue<int>("QueryModuleId", 0); }
        }

        private void setDataSource()
        {
            string dsName = PageParams.GetValue<string>("classPath");
            // The isdis flag picks which data source type is expected; if the factory's source is
            // not that type, the as cast leaves ChartGridSource null.
            if (PageParams.GetValue<bool>("isdis"))
            {
            Context["ChartGridSource"] = SourceFactory.GetDataSource(dsName) as SpDistributingDbPagerDataSource;
            }
            else { 
                    Context["ChartGridSource"] = SourceFactory.GetDataSource(dsName) as SpDrpDbPagerDataSource;
            }

            // The source is fetched again; its ReportPowerList is published only when it
            // implements IReportTemplate, otherwise an empty object.
            IReportTemplate it = SourceFactory.GetDataSource(dsName) as IReportTemplate;
            Context["ReportPowerList"] = (it == null ? new HashObject() : it.ReportPowerList);
        }

        [WebMethod, NeedSyncProxy]
        public IHashObjectList GetPrice_RSB()
        {
            IHashObjectList result = new HashObjectList();
            IHashObjectList priceList = AppUtils.GetPriceList("R,S,B", false ,"");

            IHashObject rPrice = null;
            // Entries of type R, matched in any case, are held back, and the last one seen is
            // kept; the others become text/value options from displayname and id.
            foreach (HashObject ho in priceList)
            {
                if (ho.GetValue<string>("type", "").ToUpper().Equals("R"))
                {
                    rPrice = ho;
                    continue;
                }

                result.Add(new HashObject(new string[] { "text", "value" }, ho.GetValue<string>("displayname"), ho.GetValue<string>("id")));
            }
            if (rPrice == null) return result;
            // Both branches put the R price first: Insert at 0 when there are other options, Add
            // when the list is empty.
            if (result.Count != 0)
                result.Insert(0, new HashObject(new string[] { "text", "value" }, rPrice.GetValue<string>("displayname"), rPrice.GetValue<string>("id")));
            else
                result.Add(new HashObject(new string[] { "text", "value" }, rPrice.GetValue<string>("displayname"), rPrice.GetValue<string>("id")));
            return result;
        }
        [WebMethod, NeedSyncProxy]
        public IHashObjectList GetPrice_RS()
        {
            IHashObjectList result = new HashObjectList();
            // Same as GetPrice_RSB, but the price list is requested for types R and S only, again
            // with the R entry first.
            IHashObjectList priceList = AppUtils.GetPriceList("R,S", false ,"");

            IHashObject rPrice = null;
            foreach (HashObject ho in priceList)
            {
                if (ho.GetValue<string>("type", "").ToUpper().Equals("R"))
                {
                    rPrice = ho;
                    continue;
                }

                result.Add(new HashObject(new string[] { "text", "value" }, ho.GetValue<string>("displayname"), ho.GetValue<string>("id")));
            }
            if (rPrice == null) return result;
            if (result.Count != 0)
                result.Insert(0, new HashObject(new string[] { "text", "value" }, rPrice.GetValue<string>("displayname"), rPrice.GetValue<string>("id")));
            else
                result.Add(new HashObject(new string[] { "text", "value" }, rPrice.GetValue<string>("displayname"), rPrice.GetValue<string>("id")));
            return result;
        }

        [WebMethod, NeedSyncProxy]
        public object GetCacheData(string unionKey)
        {
            // The key is this page's __DsKey__ followed by unionKey.
            return SessionCacheManager.Get((Context["__DsKey__"] as string) + unionKey);
        }

        /// <summary>
        /// 获取二级操作员
        /// </summary>
        /// <param name="OpId"></param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public IList GetOpList(int OpId)
        {
            IList result = new HashObjectList();
            // Uses the logged-in user's BranchID; GetOpListOfBranchId below takes the branch from
            // the caller instead.
            IList list = SalePageHelper.GetOperationListByOp(OpId.ToString(),AppUtils.UserInfo.BranchID);
            foreach (IHashObject item in list)
            {
                result.Add(new HashObject(new string[] { "text", "value" }, item.GetValue<string>("opername"), item.GetValue<string>("opid")));
            }
            return result;
        }
        /// <summary>
        /// 获取二级操作员
        /// </summary>
        /// <param name="OpId"></param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public IList GetOpListOfBranchId(int OpId,string BranchId)
        {
            IList result = new HashObjectList();
            IList list = SalePageHelper.GetOperationListByOp(OpId.ToString(), BranchId);
            foreach (IHashObject item in list)
            {
                result.Add(new HashObject(new string[] { "text", "value" }, item.GetValue<string>("opername"), item.GetValue<string>("opid")));
            }
            return result;
        }

        /// <summary>
        /// 返回机构类型
        /// </summary>
        /// <param name="branchid"></param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public int GetBranchType(string branchid)
        {
            string sql = "";
            sql = "Select BranchType from branch ";
            // An empty branchid adds no filter, so the first branch row is read. A null branchid
            // still passes this test and filters on an empty id; quotes are doubled inside the
            // literal. Without a row or column the result is -1.
            if (branchid != "")
            {
                sql = sql + " where BranchId = '" + (branchid ?? "").Replace("'", "''") + "'";
            }
            using (DbHelper dh = AppUtils.CreateDbHelper())
            {
                IHashObject row = dh.SelectFirstRow(sql);
                if (row != null)
                    return row.GetValue<int>( "branchtype",-1);
                return -1;
            }
        }

        [NeedSyncProxy, WebMethod]
        public string GetBranchId(string etypeid)
        {
            // Quotes in the id are doubled and null is treated as empty; an unknown employee
            // yields an empty string.
            string sql = string.Format("SELECT BranchId FROM employee WHERE TypeId='{0}'", (etypeid ?? "").Replace("'", "''"));
            using (DbHelper dh = AppUtils.CreateDbHelper())
            {
                IHashObject result = dh.SelectFirstRow(sql);
                if (result != null)
                    return result.GetValue<string>("branchid", "");
                return "";
            }
        }

        /// <summary>
        /// 获取当前组套主总
        /// </summary>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public IHashObjectList GetMainZT()
        {
            using (DbHelper dh = AppUtils.CreateDbHelper())
            {
                // Returns the detail rows of the first ProjInfo project whose Flag is 1.
                string sql = "select  [ProjZTName],[ProjDBName] from [ProjDetails] where [ProjID] = ( select top 1 [ProjID] from [ProjInfo] where [Flag]=1 )";
                IHashObjectList result = dh.Select(sql);
                return result;
            }
        }

        /// <summary>
        /// 获取指定属性值的名称
        /// </summary>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public IHashObject GetPtypeAssists()
        {
            using (DbHelper dh = AppUtils.CreateDbHelper())
            {
                // Concatenates every AssistType name, ordered by TypeOrder, into one
                // comma-terminated string held in a VARCHAR(1000) variable.
                string sql = @"DECLARE @unionassist VARCHAR(1000)
                                SET @unionassist = ''
                                SELECT  @unionassist = @unionassist + TypeName+','  FROM dbo.AssistType ORDER BY TypeOrder
                                SELECT @unionassist assists";
                IHashObject result = dh.SelectFirstRow(sql);
                string[] arrAssists = result.GetValue<string>("assists", "").Split(new string[]{","},StringSplitOptions.RemoveEmptyEntries);
                IHashObject rtnResult = new HashObject();
                // Produces assist1 to assist8 from the first eight names, so at least eight
                // non-empty names are required; with fewer, indexing arrAssists throws.
                for (int i = 1; i < 9; i++)
                {
                    rtnResult.Add(string.Format("assist{0}", i), arrAssists[i - 1]);
                }
                return rtnResult;
            }
        }
        

        [WebMethod, NeedSyncProxy]
        public bool CheckIsSetted()
        {
            using (DbHelper dh = AppUtils.CreateDbHelper())
            {
                // Checks whether the current user has a StockAgeConfig row; the result is true
                // only when ExecuteIntSQL returns a positive number.
                string sql = string.Format("SELECT 1 FROM dbo.StockAgeConfig WHERE EtypeID = '{0}'", AppUtils.UserInfo.UserID);
                return dh.ExecuteIntSQL(sql) > 0;
            }
        }
        /// <summary>
        /// 商品销售分析表 -- 点击日期类型获取检查状态
        /// </summary>
        /// <param name="QuerySchemaId"></param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public IHashObjectList GetSaleTypeCheckStatus(string QuerySchemaId)
        {
            using (DbHelper dh = AppUtils.CreateDbHelper())
            {
                string sql = @"SELECT qm.QueryFieldId,qm.FieldName,qs.QueryFieldValue ";
                sql += "FROM dbo.QuerySchemaDetail qs INNER JOIN dbo.QueryField qm ON qs.QueryFieldId=qm.QueryFieldId  ";
                sql += "WHERE QuerySchemaId = {0} ";
                int schemaId;
                // A non-numeric schema id leaves schemaId at 0, so the query runs for schema 0
                // instead of throwing.
                int.TryParse(QuerySchemaId, out schemaId);
                IHashObjectList result = dh.Select(string.Format(sql, schemaId));
                return result;
            }
        }
    }
}
