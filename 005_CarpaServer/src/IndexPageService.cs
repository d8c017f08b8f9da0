/*
 * Builds the data behind the logged-in home page and exposes the Ajax methods its widgets call.
 * Initialize runs once per page load: it sets a cost-price mask, then places OA, mail, stock,
 * display-index and schedule data into Context, where the page reads them by key. Each web method
 * assembles a fixed parameter set, hands it to a pager data source or stored procedure, and
 * returns the resulting DataTable or hash object. Filters it does not use are set to empty
 * strings. The two nested NoLimit classes return empty tables with the expected columns and are
 * used when the user lacks the permission for the real query.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Data.SqlClient;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;
using CarpaServer.Crm;
using Galbenia.Web.Script;
using CarpaServer.Stock;

namespace CarpaServer
{
    /// <summary>
    /// 系统首页
    /// </summary>
    [NeedLogin]
    public class IndexPageService : PageService
    {
        /// <summary>
        /// Never touches the database: DoQuery ignores its DbHelper and returns a table with these
        /// five columns and zero rows. AuditingBillGridDataSource and AudtingBillChanageDataSource
        /// use it in the branch where the auditing-query check does not select the real source.
        /// </summary>
        [Serializable]
        public class NoLimitDataSource : XWDbPagerDataSource
        {
            public NoLimitDataSource()
                : base(UserInfo.ConnectionString)
            {
            }

            protected override DataTable DoQuery(DbHelper dbHelper)
            {
                return new DataTable()
                {
                    Columns = 
                {
                    { "billdate", typeof(DateTime) },
                    { "billtype", typeof(string) },
                    { "billcode", typeof(string) },
                    { "etypeid", typeof(string) },
                    { "btypeid", typeof(string) }},
                };
            }
        }

        /// <summary>
        /// Same pattern for overdue receivables: an empty table whose thirteen columns carry the
        /// amounts as decimal and the bill date as DateTime.
        /// </summary>
        [Serializable]
        public class NoLimitOverdueArDs : XWDbPagerDataSource
        {
            public NoLimitOverdueArDs()
                : base(UserInfo.ConnectionString)
            {
            }

            protected override DataTable DoQuery(DbHelper dbHelper)
            {
                return new DataTable()
                {
                    Columns = 
                {
                    { "billnumberid", typeof(string) },
                    { "billdate", typeof(DateTime) },
                    { "billtype", typeof(string) },
                    { "alertday", typeof(string) },
                    { "billcode", typeof(string) },
                    { "btypeid", typeof(string) },
                    { "ktypeid", typeof(string) },
                    { "etypeid", typeof(string) },
                    { "stypeid", typeof(string) },
                    { "totalmoney", typeof(decimal) },
                    { "lefttotalmoney", typeof(decimal) },
                    { "comment", typeof(string) },
                    { "explain", typeof(string) }
                    },
                };
            }
        }

        public override void Initialize()
        {
            base.Initialize();

            // Empty string when the user holds the cost-price right, a fixed mask of asterisks
            // otherwise.
            Context["showCostPrice"] = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";

            OADataSource();

            Context["MailDataSource"] = new OAMailDataSource(this.PageParams);

            // For admins this writes startdate and enddate into the shared PageParams itself, so
            // those keys change before the later steps run.
            OverdueArDS(this.PageParams);

            Context["stocklist"] = GetStrStockList();
            Context["displayindex"] = GetDisplayIndex();
            // Convert.ToDateTime gives DateTime.MinValue when a key is missing (null) and throws
            // on a string it cannot parse.
            Context["schedulerdata"] = GetScheduleList(
                Convert.ToDateTime(PageParams["schudlerbegin"]),
                Convert.ToDateTime(PageParams["schudlerend"]));
        }

        /// <summary>
        /// 日程安排服务
        /// </summary>
        [Galbenia.Web.Ajax.WebMethod]
        public bool Delete(int id)
        {
            // Opens its own DbHelper for this call and disposes it after ScheduleHelper returns;
            // the bool is whatever DeleteSchedule reports.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                var scheduleHelper = new ScheduleHelper(dbHelper);
                return scheduleHelper.DeleteSchedule(id);
            }
        }

        [Galbenia.Web.Ajax.WebMethod()]
        [NeedSyncProxy]
        public DataTable GetIntercourseSettingDataSource()
        {
            // Starts from an empty hash; the data source constructor adds OperatorId and ifstype
            // before the procedure runs.
            return new GetInterCouseSettingDataSource(new HashObject()).QueryData;
        }

        [Galbenia.Web.Ajax.WebMethod()]
        [NeedSyncProxy]
        public void Layout_Update(string param)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Doubling single quotes keeps a quote inside param from ending the SQL literal; a
                // null param formats as an empty literal. The UPDATE has no WHERE, so every Layout
                // row receives the same string.
                string layoutListSQL = string.Format("UPDATE Layout SET [layoutstring]='{0}'", param == null ? null : param.Replace("'", "''"));
                dbHelper.ExecuteIntSQL(layoutListSQL);
            }
        }

        [Galbenia.Web.Ajax.WebMethod()]
        [NeedSyncProxy]
        public string Layout_Select()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string layoutListSQL = "SELECT layoutstring FROM [Layout]";
                // Returns the first row's layoutstring, the value Layout_Update writes to every
                // row.
                return dbHelper.ExecuteFirstRowSQL(layoutListSQL)[0].ToString();
            }
        }

        [Galbenia.Web.Ajax.WebMethod()]
        [NeedSyncProxy]
        public IHashObject GetScheduleList(DateTime beginDateTime, DateTime endDateTime)
        {
            // Title cut length: 6 characters normally, 30 only when the range is exactly one day.
            // For example, a begin at midnight with end one day later gives 30, while a seven-day
            // range gives 6.
            int len = 6;
            if (beginDateTime.AddDays(1) == endDateTime)
            {
                len = 30;
            }
            IHashObjectList returnList = new HashObjectList();
            DataTable dt;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Dates go in as short-date strings, so any time part is dropped and the text
                // format follows the server culture.
                dbHelper.AddParameter("@chvStartDate", beginDateTime.ToShortDateString());
                dbHelper.AddParameter("@chvEndDate", endDateTime.ToShortDateString());
                dbHelper.AddParameter("@chvETypeID", UserInfo.UserID);

                dt = dbHelper.ExecuteProcedure("spCRM_ScheduleList");
            }
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                IHashObject obj = new HashObject();
                obj["SchedulerId"] = dt.Rows[i]["id"].ToString();
                obj["dateTime"] = dt.Rows[i]["date"];
                obj["hint"] = string.Format("【事件】：{0}", dt.Rows[i]["content"]);

                string title = dt.Rows[i]["title"].ToString();
                // With len 6, a 10-character title becomes its first 6 characters plus "...", 9 in
                // all; titles of len characters or fewer stay unchanged.
                if (title.Length > len)
                {
                    title = title.Substring(0, len) + "...";
                }
                obj["title"] = title;
                // Entries whose creator is someone other than the current user are sent as
                // read-only.
                obj["isReadOnly"] = (dt.Rows[i]["creatortypeid"].ToString() == UserInfo.UserID) ? false : true;

                returnList.Add(obj);
            }

            IHashObject hashObj = new HashObject();
            hashObj["TodayDate"] = DateTime.Today;
            hashObj["list"] = returnList;

            return hashObj;
        }

        [Galbenia.Web.Ajax.WebMethod()]
        public IHashObjectList GetStrStockList()
        {
            return StockUtils.GetSingleStockList();
        }

        private void AuditingBillGridDataSource()
        {
            // The real auditing grid is used only when the auditing-query right is held and the
            // user is not an admin; every other case gets the empty NoLimitDataSource.
            if (Limit.LIMIT_AUDITING_QUERY && !UserInfo.IsAdmin)
            {
                Context["AudtingBillGrid1DataSouce"] = new Auditing.AudtingBillGrid1DataSouce(this.PageParams);
            }
            else
                Context["AudtingBillGrid1DataSouce"] = new NoLimitDataSource();
        }

        /// <summary>
        /// Only admins get a query, limited to the range from the month's first day to the current
        /// date. The dates are written into the passed hash, so the caller's object keeps them
        /// afterwards.
        /// </summary>
        private void OverdueArDS(IHashObject IncludeQc)
        {
            if (UserInfo.IsAdmin)
            {
                IncludeQc["startdate"] = SysData.MothFirstDay;
                IncludeQc["enddate"] = SysData.CruDate;

                overdueArDataSource(IncludeQc);
            }
            else
                new NoLimitOverdueArDs();
        }

        [Galbenia.Web.Ajax.WebMethod()]
        [NeedSyncProxy]
        public DataTable AudtingBillChanageDataSource()
        {
            // With the auditing right, this lists the current operator's bills from the month
            // process date to the current date with IfAudit "0" and blank text filters. Without
            // it, the result is the empty NoLimit table.
            if (Limit.LIMIT_AUDITING_QUERY)
            {
                IHashObject queryParams = new HashObject();
                queryParams["OperatorId"] = UserInfo.UserID;
                queryParams["StartDate"] = SysData.MonthProcDate;
                queryParams["EndDate"] = SysData.CruDate;
                queryParams["BillCode"] = "";
                queryParams["BillType"] = "";
                queryParams["Comment"] = "";
                queryParams["IfAudit"] = "0";
                return new CarpaServer.Auditing.AudtingBillGrid1DataSouce(queryParams).QueryData;
            }
            else
                return new NoLimitDataSource().QueryData;
        }

        [Galbenia.Web.Ajax.WebMethod()]
        [NeedSyncProxy]
        public DataTable overdueArDataSource(IHashObject param)
        {
            IHashObject queryParams = new HashObject();
            // Copying into a fresh hash means the fixed filters below overwrite only the copy,
            // never the caller's object.
            param.CopyTo(queryParams);

            queryParams["qx1"] = "";
            queryParams["qx2"] = "";
            queryParams["BTypeID"] = "";
            queryParams["ETypeID"] = "00001";       //默认营业员都有权限看
            queryParams["STypeID"] = "";
            queryParams["BillCode"] = "";
            queryParams["comment"] = "";
            queryParams["explain"] = "";
            queryParams["ntype"] = "1";
            queryParams["pageno"] = -1;

            return new CarpaServer.Account.OutDateGetDetailDataSource(queryParams).QueryData;
        }

        [Galbenia.Web.Ajax.WebMethod()]
        [NeedSyncProxy]
        public DataTable overdueApDataSource(IHashObject param)
        {
            // Same fixed filters as overdueArDataSource minus pageno, sent to the pay-detail
            // source instead of the receivable one.
            IHashObject queryParams = new HashObject();
            param.CopyTo(queryParams);

            queryParams["qx1"] = "";
            queryParams["qx2"] = "";
            queryParams["BTypeID"] = "";
            queryParams["ETypeID"] = "00001";       //默认营业员都有权限看
            queryParams["STypeID"] = "";
            queryParams["BillCode"] = "";
            queryParams["comment"] = "";
            queryParams["explain"] = "";
            queryParams["ntype"] = "1";

            return new CarpaServer.Account.OutDatePayDetailDataSource(queryParams).QueryData;
        }

        [Galbenia.Web.Ajax.WebMethod()]
        [NeedSyncProxy]
        public DataTable SaleOrderAlerm(int day)
        {
            // The order window runs from the system start date to the current date and day is
            // passed through unchanged. The type "sale" is the only difference from BuyOrderAlerm.
            IHashObject param = new HashObject();
            param["startdate"] = SysData.SysStartDate;
            param["enddate"] = SysData.CruDate;
            param["type"] = "sale";
            param["startdate1"] = SysData.SysStartDate;
            param["enddate1"] = "";
            param["dealbtypeid"] = "";
            param["etypeid"] = "";
            param["billCode"] = "";
            param["comment"] = "";
            param["day"] = day;
            param["stypeid"] = "";

            return new CarpaServer.Vch.OrderAlertDataSource(param).QueryData;
        }

        [Galbenia.Web.Ajax.WebMethod()]
        [NeedSyncProxy]
        public DataTable BuyOrderAlerm(int day)
        {
            // Identical to SaleOrderAlerm except for type "buy".
            IHashObject param = new HashObject();
            param["startdate"] = SysData.SysStartDate;
            param["enddate"] = SysData.CruDate;
            param["type"] = "buy";
            param["startdate1"] = SysData.SysStartDate;
            param["enddate1"] = "";
            param["dealbtypeid"] = "";
            param["etypeid"] = "";
            param["billCode"] = "";
            param["comment"] = "";
            param["day"] = day;
            param["stypeid"] = "";

            return new CarpaServer.Vch.OrderAlertDataSource(param).QueryData;
        }

        [Galbenia.Web.Ajax.WebMethod()]
        [NeedSyncProxy]
        public DataTable GetSalesContributionAnalysis(IHashObject queryParams)
        {
            return new GetSalesContributionAnalysis(queryParams).QueryData;
        }

        [Galbenia.Web.Ajax.WebMethod()]
        [NeedSyncProxy]
        public DataTable GetSalesContributionAnalysissum(IHashObject queryParams)
        {
            return new GetSalesContributionAnalysissum(queryParams).QueryData;
        }

        [Galbenia.Web.Ajax.WebMethod()]
        [NeedSyncProxy]
        public DataTable GetSalesProportion(IHashObject queryParams)
        {
            // Builds one output row per row of the sums table, computing each type's share of
            // total sales and margin from both result sets.
            DataTable dtResult = new DataTable();
            DataColumn colTYPEID = new DataColumn("typeid", Type.GetType("System.String"));
            DataColumn colFULLNAME = new DataColumn("fullname", Type.GetType("System.String"));
            DataColumn colPROPORTION = new DataColumn("proportion", Type.GetType("System.Decimal"));
            DataColumn colMAOLIPROPORTION = new DataColumn("maoliproportion", Type.GetType("System.Decimal"));
            DataColumn colMAOLILU = new DataColumn("maolilu", Type.GetType("System.Decimal"));
            DataColumn colAVGMAOLILU = new DataColumn("avgmaolilu", Type.GetType("System.Decimal"));
            DataColumn columsercode = new DataColumn("usercode", Type.GetType("System.String"));
            dtResult.Columns.Add(colTYPEID);
            dtResult.Columns.Add(colFULLNAME);
            dtResult.Columns.Add(colPROPORTION);
            dtResult.Columns.Add(colMAOLIPROPORTION);
            dtResult.Columns.Add(colMAOLILU);
            dtResult.Columns.Add(colAVGMAOLILU);
            dtResult.Columns.Add(columsercode);

            // Both queries run with the same params: dt supplies the per-type figures looked up by
            // typeid, and dt2 drives the loop and provides the totals.
            DataTable dt = GetSalesContributionAnalysis(queryParams);
            DataTable dt2 = GetSalesContributionAnalysissum(queryParams);

            // Sums over every dt2 row form the denominators. decimal.Parse throws FormatException
            // if a cell is DBNull, because its ToString is empty.
            decimal total = 0;
            decimal maolitotal = 0;
            for (int i = 0; i < dt2.Rows.Count; i++)
            {
                total += decimal.Parse(dt2.Rows[i]["saletotal"].ToString());
                maolitotal += decimal.Parse(dt2.Rows[i]["maoli"].ToString());
            }
            for (int i = 0; i < dt2.Rows.Count; i++)
            {
                DataRow newRow = dtResult.NewRow();
                string typeID = dt2.Rows[i]["typeid"].ToString();
                newRow["fullname"] = dt2.Rows[i]["fullname"];
                newRow["usercode"] = dt2.Rows[i]["usercode"];
                newRow["typeid"] = typeID;
                // The typeid is placed inside the Select filter literal; when several dt rows
                // match, only the first is used.
                DataRow[] rows = dt.Select("typeid='" + typeID.ToString() + "'");
                // A type present in dt2 but absent from dt gets 0 in all four ratio columns.
                if (rows.Length == 0)
                {
                    newRow["proportion"] = 0;
                    newRow["maoliproportion"] = 0;
                    newRow["maolilu"] = 0;
                    newRow["avgmaolilu"] = 0;
                }
                else
                {
                    decimal rowSaleTotal = decimal.Parse(dt2.Rows[i]["saletotal"].ToString());
                    // Example: total 1000 and maolitotal 200, with a matched row of saletotal 250
                    // and maoli 40, give proportion 0.25 and maoliproportion 0.2. If dt2's
                    // saletotal is also 250, avgmaolilu is 40/250 = 0.16. Zero denominators yield
                    // 0 instead of a DivideByZeroException.
                    newRow["proportion"] = total == 0 ? 0 : decimal.Parse(rows[0]["saletotal"].ToString()) / total;
                    newRow["maoliproportion"] = maolitotal == 0 ? 0 : decimal.Parse(rows[0]["maoli"].ToString()) / maolitotal;
                    // maolilu is copied from dt, not computed here.
                    newRow["maolilu"] = decimal.Parse(rows[0]["maolilu"].ToString());
                    newRow["avgmaolilu"] = rowSaleTotal == 0 ? 0 : decimal.Parse(rows[0]["maoli"].ToString()) / rowSaleTotal;
                }
                dtResult.Rows.Add(newRow);
            }
            return dtResult;
        }

        [Galbenia.Web.Ajax.WebMethod()]
        [NeedSyncProxy]
        public DataTable StockAlermUpAndDownDataSource(string ktypeid)
        {
            // Only ktypeid comes from the caller; rtype "1" and numvalue "0" are fixed, and the
            // data source adds OperatorId.
            IHashObject queryParams = new HashObject();
            queryParams["etypeid"] = "";
            queryParams["ktypeid"] = ktypeid;
            queryParams["ptypeid"] = "";
            queryParams["usercode"] = "";
            queryParams["fullname"] = "";

            queryParams["rtype"] = "1";
            queryParams["numvalue"] = "0";
            return new StockAlermUpAndDownDataSource(queryParams).QueryData;
        }

        [Galbenia.Web.Ajax.WebMethod()]
        [NeedSyncProxy]
        public DataTable AlarmUpDataSource(string ktypeid)
        {
            // AlarmDownDataSource differs only in ntype 3 and rtype 3 instead of 2 and 1.
            IHashObject queryParams = new HashObject();
            queryParams["ktypeid"] = ktypeid;
            queryParams["ntype"] = 2;
            queryParams["rtype"] = 1;
            queryParams["etypeid"] = "";
            queryParams["numvalue"] = 0;
            queryParams["ptypeid"] = "";
            queryParams["usercode"] = "";
            queryParams["fullname"] = "";
            return new CarpaServer.Stock.StockAlermAutoCaoGaoDataSource(queryParams).QueryData;
        }

        [Galbenia.Web.Ajax.WebMethod()]
        [NeedSyncProxy]
        public DataTable AlarmDownDataSource(string ktypeid)
        {
            IHashObject queryParams = new HashObject();
            queryParams["ktypeid"] = ktypeid;
            queryParams["ntype"] = 3;
            queryParams["rtype"] = 3;
            queryParams["etypeid"] = "";
            queryParams["numvalue"] = 0;
            queryParams["ptypeid"] = "";
            queryParams["usercode"] = "";
            queryParams["fullname"] = "";

            return new CarpaServer.Stock.StockAlermAutoCaoGaoDataSource(queryParams).QueryData;
        }

        [Galbenia.Web.Ajax.WebMethod()]
        [NeedSyncProxy]
        public DataTable GetVipBrithdayDataSource(IHashObject pageParams)
        {
            // queryParams is the same object as pageParams, so the caller's hash is modified;
            // VipBirthdayDataSource repeats these two assignments in its constructor.
            var queryParams = pageParams;
            queryParams["wherestring"] = pageParams.ContainsKey("wherestring") ? pageParams["wherestring"].ToString() : "";
            queryParams["vipbirthdaybj"] = UserConfig.VipBirthDayBj.ToString();
            return new VipBirthdayDataSource(queryParams).QueryData;
        }

        private void OADataSource()
        {
            IHashObject queryParams = new HashObject();
            // OADataBindDataSource builds its filter from UserInfo alone, so an empty hash is
            // enough.
            this.Context["OADataSource"] = new OADataBindDataSource(queryParams);
        }

        /// <summary>
        /// 切换是否显示上次访问的页面(1表示显示 0不显示)
        /// </summary>
        /// <param name="val"></param>
        [Galbenia.Web.Ajax.WebMethod()]
        public void ChangePage_Update(int val)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // val is an int and formats as a plain number; the user ID is inserted as a quoted
                // literal.
                string updateSQL = string.Format("UPDATE loginuser SET isLoadPage={0} WHERE etypeid='{1}' ",
                    val, UserInfo.UserID);

                dbHelper.ExecuteNonQuerySQL(updateSQL);

                // DisplayIndexPage is then updated to match the stored flag: 0 removes the user's
                // entry, any other value inserts it.
                if (val == 0)
                    DisplayIndexPage.RemoveDisplayIndex(UserInfo.UserID);
                else
                    DisplayIndexPage.InsertDisplayIndex(UserInfo.UserID, true);
            }
        }

        [Galbenia.Web.Ajax.WebMethod()]
        public bool GetDisplayIndex()
        {
            return DisplayIndexPage.GetDisplayIndex(UserInfo.UserID);
        }
    }
}
