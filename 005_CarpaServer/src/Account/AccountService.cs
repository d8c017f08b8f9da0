/*
 * Serves several report pages, each of which puts a data source or lookup values into the page
 * Context during Initialize. EmpIncQueryLineBaseService pairs with EmpIncListLinePagerSource. Its
 * DoQuery runs Web_EmpIncQuery with a LIKE filter built from usercode and fullname, and keeps a
 * full copy of the result in table1. DoSum and AddSummaryItems then read their totals from that
 * copy, and ExpandColumns groups the returned columns under four headers. EmpHkFxDetailDataSource
 * and DepYsCxLineDataSource hand their parameters to Web_QueryMoneyETypeDetail and
 * Web_QueryDepartmentLine and declare which columns get summary totals. All three data sources
 * keep a reference to the page's parameter hash and write their settings into it.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Xml.Serialization;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using XWDbPagerDataSource = Galbenia.XiWa.Script.XWDbPagerDataSource;
using XWSpPagerDataSource = Galbenia.XiWa.Script.XWSpPagerDataSource;

namespace CarpaServer.Account
{
    /// <summary>
    /// 此用户需登录,可通过attribute来进行自动验证
    ///   [NeedLogin]
    /// 注:取出来的值类型为object，自行判断后再使用
    ///   this.Context.Add("xx", null);
    ///   if (this.Context["xx"] == null) { }
    /// </summary>
    [NeedLogin]
    public class EmpIncQueryLineBaseService : PageService
    {
        /// <summary>
        /// The dates are normalised with AppUtils.DateToStr before they are stored for the page.
        /// The list source receives the same PageParams object, so the defaults it writes into it
        /// are shared with the page.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            string szBeginDate = AppUtils.DateToStr(PageParams["startdate"]);
            string szEndDate = AppUtils.DateToStr(PageParams["enddate"]);
            this.Context["list"] = new EmpIncListLinePagerSource(PageParams);
            this.Context["startdate"] = szBeginDate;
            this.Context["enddate"] = szEndDate;
            
        }
        ///// <summary>
        ///// 获取物理编码的名称
        ///// </summary>
        ///// <param name="nid">nid</param>
        ///// <returns>类型名称</returns>
        [WebMethod]
        public string GetTypeName(string nid)
        {
            // nid arrives as a string, so the SQL casts nId to VARCHAR(10) for the comparison
            // rather than converting the parameter. ISNULL turns a null TypeName into an empty
            // string.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@nid", nid);
                return (string)dbHelper.ExecuteScalerSQL("SELECT ISNULL(TypeName,'')  FROM Ac_Items WHERE CAST(nId AS VARCHAR(10))=@nid");
            }
        }
    }
    /// <summary>
    /// EmpIncListLinePagerSource 员工在往来单位的收入直销的数据源
    /// </summary>
    [Serializable]
    public class EmpIncListLinePagerSource : XWSpPagerDataSource, IPagerDataColumnExpands
    {
        /// <summary>
        /// Keeps the caller's hash itself rather than a copy, so the defaults set here are visible
        /// to the page as well: operator id, hpage and bpageno at 1, and htotalpage at 0.
        /// </summary>
        public EmpIncListLinePagerSource(IHashObject pageParams) : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            this.queryParams.CheckSetValue("OperatorID", UserInfo.UserID);
            queryParams["hpage"] = 1;
            queryParams["bpageno"] = 1;
            queryParams["htotalpage"] = 0;
        }
        /// <summary>
        /// 列的偏移量
        /// </summary>
        const int cCustomerColumnStartIndex = 1;        
        /// <summary>
        /// Total item count taken from the 合计 row in DoSum. It keeps its previous value (0 at
        /// first) when no such row is present.
        /// </summary>
        int recordCount;
        /// <summary>
        /// The attribute covers both tables, so after the source is deserialized they are null
        /// until DoQuery runs again. DoSum and ExpandColumn read them and need a prior DoQuery.
        /// </summary>
        [NonSerialized]
        DataTable table, table1;

        protected override DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {
            dbHelper.CommandTimeout = 2000;
            int PageNo;                                     //第几页
            // first is a zero-based row offset and becomes one-based after the increment; dividing
            // by the page size and rounding up gives the page number. With 20 rows per page, first
            // 0 gives 1/20, which is page 1, and first 20 gives 21/20, which is page 2.
            PageNo = (int)Math.Ceiling((double)((++first) / (decimal)UserInfo.UserDeRowCount));
            // Paging, order and filter settings reach the procedure through the same hash.
            // condition is cleared on every call, so a filter from an earlier query does not
            // survive once the fields are emptied.
            queryParams.CheckSetValue("PageRows", UserInfo.UserDeRowCount);
            queryParams["PageNo"] = (int)PageNo;
            queryParams.CheckSetValue("order", string.Empty);
            this.queryParams["IsTree"] = 0;
            this.queryParams["htotalpage"] = 0;
            queryParams["condition"] = "";
            // The filters override one another in order. A non-empty usercode gives a usercode
            // LIKE filter, and a non-empty fullname replaces it with a name filter. When both are
            // non-empty, the third block replaces that with one clause joining both with And.
            // Single quotes are doubled before the values go into the SQL text.
            if (queryParams.ContainsKey("usercode"))
            {
                if (queryParams["usercode"] != null)
                {
                    if (queryParams["usercode"].ToString() != "")
                    {
                        queryParams["condition"] = " where b.usercode like '%" + queryParams["usercode"].ToString().Replace("'", "''") + "%'";
                    }
                }
            }
            if (queryParams.ContainsKey("fullname"))
            {
                if (queryParams["fullname"] != null)
                {
                    if (queryParams["fullname"].ToString() != "")
                    {
                        queryParams["condition"] = " where b.name like '%" + queryParams["fullname"].ToString().Replace("'", "''") + "%'";
                    }
                }
            }
            // Example: usercode 01 and fullname ab end as: where b.usercode like '%01%' And b.name
            // like '%ab%'.
            if (queryParams.ContainsKey("fullname")&& queryParams.ContainsKey("usercode"))
            {
                if (queryParams["fullname"] != null&& queryParams["usercode"] != null)
                {
                    if (queryParams["usercode"].ToString() != "" && queryParams["fullname"].ToString() != "")
                    {
                        queryParams["condition"] = " where b.usercode like '%" + queryParams["usercode"].ToString().Replace("'", "''") + "%' And b.name like '%" + queryParams["fullname"].ToString().Replace("'", "''") + "%'";
                    }
                }
            }
            // Both paths drop the last row from the page that is shown. Both paths refresh
            // table1, and they copy before the delete, so table1 keeps the final row
            // that DoSum reads its sums from.
            if (IsReporting)
            {
                // Only PrintFlag differs between the reporting path (2) and the on-screen path
                // (1); both send bCount 10.
                queryParams["PrintFlag"] = 2;
                queryParams["bCount"] = 10;
                table = AppUtilsFunction.ExecuteProcedure("Web_EmpIncQuery", queryParams); //读界面每次查询的最大记录
                table1 = table.Copy();
                int icount = 0;
                icount = table.Rows.Count;
                if (icount > 0)
                {
                    table.Rows[icount - 1].Delete();
                }

            }
            else
            {
                queryParams["PrintFlag"] = 1;
                queryParams["bCount"] = 10;
                table = AppUtilsFunction.ExecuteProcedure("Web_EmpIncQuery", queryParams); //读界面每次查询的最大记录
                table1 = table.Copy();
                int icount = 0;
                icount = table.Rows.Count;
                if (icount > 0)
                {
                    table.Rows[icount - 1].Delete();
                }
                
            }
                       
                       
            
            return table;
        }
        protected override IHashObject DoSum(DbHelper dbHelper, out int itemCount)
        {
            // Scans every row of the full copy for one whose name is 合计 and takes its sonnum as
            // the item count. If several rows match, the last one wins.
            foreach (DataRow row in table1.Rows)
            {
                if (row["name"].ToString() =="合计")
                {
                    recordCount = Convert.ToInt32(row["sonnum"]);
                }
            }
            itemCount = recordCount;
            IHashObject sums = new HashObject();
            string columnName = string.Empty;
            // Sums come from the last row of table1, the row DoQuery removes from the displayed
            // table. Columns from index 1 up to TableColumnCount minus 3 are read; with
            // TableColumnCount 10 that is columns 1 to 6. Each cell is unboxed as decimal, so
            // DBNull or another numeric type throws InvalidCastException.
            if (table1.Rows.Count >= 1)
            {
                DataRow row = table1.Rows[table1.Rows.Count -1];
                
                    for (int i = cCustomerColumnStartIndex; i < TableColumnCount-3; i++)
                    {
                        columnName = table1.Columns[i].ColumnName;
                        sums[columnName] = (decimal)row[columnName];
                    }
                
            }

            return sums;
        }
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // GetSumData supplies the values produced by DoSum, each added under its column name.
            // _customercount comes from a separate run of the procedure in GetBaseCount.
            IHashObject sums = GetSumData();
            foreach (KeyValuePair<string, object> kv in sums)
            {
                items.Add(kv.Key, kv.Value);
            }
            items.Add("_customercount", GetBaseCount());
        }
        public void ExpandColumns(ColumnExpandInfoList list)
        {
            // The headers are added in this fixed order. Each is filled from the columns of the
            // table that DoQuery produced last.
            ExpandColumn(list.Add("利润"));
            ExpandColumn(list.Add("小计"));
            ExpandColumn(list.Add("费用"));
            ExpandColumn(list.Add("收入"));
        }
        /// <summary>
        /// Walks the same column range as DoSum and picks columns by header name. 收入 takes columns
        /// starting with g plus payed, 费用 takes those starting with e plus unpayed, 利润 takes
        /// profit, and 小计 takes income and outcome. Any other header name gets no columns.
        /// </summary>
        public void ExpandColumn(ColumnExpandInfo info)
        {
            string caption = string.Empty;
            string columnName = string.Empty;
            for (int i = cCustomerColumnStartIndex; i < TableColumnCount - 3; i++)
            {
                columnName = table.Columns[i].ColumnName;
                if (info.Name == "收入")
                {
                    if (AppUtils.Left(columnName, 1) == "g" || columnName=="payed")
                    {
                        caption = GetAtypeFullName(columnName);
                        // The caption is the de-duplication key: when two columns resolve to the
                        // same caption, only the first is kept. Captions and DataFields are
                        // appended together, so they stay aligned index by index.
                        if (!info.Captions.Contains(caption))
                        {
                            info.Captions.Add(caption);
                            info.DataFields.Add(columnName);
                        }
                    }
                }
                else if (info.Name == "费用")
                {
                    if (AppUtils.Left(columnName, 1) == "e" || columnName == "unpayed")
                    {
                        caption = GetAtypeFullName(columnName);
                        if (!info.Captions.Contains(caption))
                        {
                            info.Captions.Add(caption);
                            info.DataFields.Add(columnName);
                        }
                    }
                }
                else if (info.Name == "利润")
                {
                    if (columnName == "profit")
                    {
                        caption = GetAtypeFullName(columnName);
                        if (!info.Captions.Contains(caption))
                        {
                            info.Captions.Add(caption);
                            info.DataFields.Add(columnName);
                        }
                    }
                }
                else if (info.Name == "小计")
                {
                    if (columnName == "income" || columnName == "outcome")
                    {
                        caption = GetAtypeFullName(columnName);
                        if (!info.Captions.Contains(caption))
                        {
                            info.Captions.Add(caption);
                            info.DataFields.Add(columnName);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Five fixed column names map to fixed captions without a query. Any other id is read as a
        /// one-letter prefix followed by an Ac_Items nId, so g123 looks up nId 123.
        /// </summary>
        public static string GetAtypeFullName(string TypeId)
        {
            if (TypeId=="income")
            {
                return "收入类小计";
            }
            if (TypeId == "outcome")
            {
                return "费用类小计";
            }
            if (TypeId == "payed")
            {
                return "收回赊货金额";
            } 
            if (TypeId == "unpayed")
            {
                return "未收赊货金额";
            }
            if (TypeId == "profit")
            {
                return "利润";
            }
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // An empty id returns an empty caption without running the lookup.
                if (TypeId == string.Empty) return string.Empty;
                string szTypeId = AppUtils.Right(TypeId, TypeId.Length - 1);
                dbHelper.AddParameter("@nid", szTypeId);
                DataRow SearchRow = dbHelper.ExecuteFirstRowSQL("select fullname from Ac_Items where nId=@nid");
                // An id with no matching Ac_Items row gets an empty caption. ExpandColumn then
                // keeps only the first such column under that empty caption.
                if (SearchRow != null)
                {
                    return SearchRow["fullname"].ToString();
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// 返回基本资料分页的数量
        /// </summary>
        /// <returns></returns>
        public int GetBaseCount()
        {
            IHashObject param = new HashObject(); 
            // param refers to the same object as queryParams, not a copy, so the hpage and
            // htotalpage written below stay in queryParams. DoQuery resets htotalpage to 0 on its
            // next call but leaves hpage as set here.
            param = queryParams;
            param["hpage"] = 1;
            param["htotalpage"] = 1;
            // With htotalpage 1 the result is read as a single count from the first cell of the
            // first row; a null table yields 0.
            DataTable dt = AppUtilsFunction.ExecuteProcedure("Web_EmpIncQuery", param);
            if (dt != null) return Convert.ToInt32(dt.Rows[0][0]); else return 0;
        }
    }

    /// <summary>
    /// 此用户需登录,可通过attribute来进行自动验证
    ///   [NeedLogin]
    /// 注:取出来的值类型为object，自行判断后再使用
    ///   this.Context.Add("xx", null);
    ///   if (this.Context["xx"] == null) { }
    /// </summary>
    [NeedLogin]
    public class EmpHkFxDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // The constructor writes its fixed settings into PageParams. billTypes and
            // IsForeignCurrency are stored alongside the source for the page.
            this.Context["EmpHkFxDetailDataSource"] = new EmpHkFxDetailDataSource(this.PageParams);
            this.Context["billTypes"] = AppUtils.GetBillTypeList();
            this.Context["IsForeignCurrency"] = SysData.IsForeignCurrency;
        }
    }
    /// <summary>
    /// EmpHkFxDetailDataSource 职员收款明细数据源
    /// </summary>
    [Serializable]
    public class EmpHkFxDetailDataSource : XWDbPagerDataSource
    {
        public EmpHkFxDetailDataSource(IHashObject pageParams) : base(UserInfo.ConnectionString)
        {
            // szOrderBy, ifUnite, OperatorID and expensetoar are overwritten on every
            // construction, replacing whatever the page sent. ifUnite is the string 1 when
            // UserConfig.BtypeAll is true, and 0 otherwise.
            this.queryParams = pageParams;
            queryParams["szOrderBy"] = "";
            queryParams["ifUnite"] = (UserConfig.BtypeAll ? "1" : "0");
            queryParams["OperatorID"] = UserInfo.UserID;
            queryParams["expensetoar"] = SysData.expensetoar;
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            DataTable dt = AppUtilsFunction.ExecuteProcedure("Web_QueryMoneyETypeDetail", queryParams);
            string billtype = "";
            // Rows of bill type 115 or 116 are altered in the returned table itself. Wherever this
            // table's totalmoney and ntotalmoney are used, those rows therefore contribute 0.
            foreach (DataRow row in dt.Rows)
            {
                billtype = row["billtype"].ToString();
                if (AppUtils.ListContains("115,116", billtype))//这两种单据要置为0
                {
                    row["totalmoney"] = "0";
                    row["ntotalmoney"] = "0";
                }
            }
            return dt;
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("totalmoney");
            items.Add("othertotal");
            items.Add("hk");
            items.Add("preferencemoney");
            items.Add("artotal");
            items.Add("aptotal");
            // The n-prefixed columns get totals when a non-zero cid is given or when foreign
            // currency is off. With foreign currency on and cid 0 or absent, only the six base
            // columns are summed.
            if ((queryParams.GetValue<int>("cid", 0) != 0) || (!SysData.IsForeignCurrency))
            {
                items.Add("ntotalmoney");
                items.Add("nothertotal");
                items.Add("nhk");
                items.Add("npreferencemoney");
                items.Add("nartotal");
                items.Add("naptotal");
            }
        }
    }

    /// <summary>
    /// 此用户需登录,可通过attribute来进行自动验证
    ///   [NeedLogin]
    /// 注:取出来的值类型为object，自行判断后再使用
    ///   this.Context.Add("xx", null);
    ///   if (this.Context["xx"] == null) { }
    /// </summary>
    [NeedLogin]
    public class DepYsCxLineService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["DepYsCxLineDataSource"] = new DepYsCxLineDataSource(PageParams);
        }
    }
    /// <summary>
    /// DepYsCxLineDataSource 部门欠款余额明细数据源
    /// </summary>
    [Serializable]
    public class DepYsCxLineDataSource : XWDbPagerDataSource
    {
        public DepYsCxLineDataSource(IHashObject pageParams) : base(UserInfo.ConnectionString)
        {
            // Type, usercode, fullname and showzero are set to fixed values at construction,
            // replacing whatever the page passed. The procedure therefore starts without a code or
            // name filter and with showzero 0.
            this.queryParams = pageParams;
            queryParams["OperatorId"] = UserInfo.UserID;
            queryParams["Type"] = 1;
            queryParams["usercode"] = "";
            queryParams["fullname"] = "";
            queryParams["showzero"] = "0";
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_QueryDepartmentLine", queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // Only leftmoney gets a summary total.
            items.Add("leftmoney");
            
        }
    }



              /// <summary>
    /// 此用户需登录,可通过attribute来进行自动验证
    ///   [NeedLogin]
    /// 注:取出来的值类型为object，自行判断后再使用
    ///   this.Context.Add("xx", null);
    ///   if (this.Context["xx"] == null) { }
    /// </summary>
    
    [NeedLogin]
    public class BillDzCxGcSpCgHhService : PageService
    {
        /// <summary>
        /// Only the base setup runs; nothing is put into Context for this page.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
           
        }
        
    }

}
