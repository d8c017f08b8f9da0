/*
 * Holds several report pages that share one pattern: a PageService fills the page Context in
 * Initialize, and a serializable XWDbPagerDataSource placed there later runs the query in DoQuery
 * and names the footer totals in AddSummaryItems. The asset statistics page first looks up the
 * chosen period's start date, end date and month number. It then hands PageParams to
 * BassetHisReportPagerSource, which calls Gp_qrDealinCircs_CARERP through
 * BassetHisReportPageHelper and computes its own total. The rebate query page fixes a bill type
 * list into PageParams, and DwHkListDataSource copies and extends it for Web_QueryMoneyBTypeList.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using CarpaServer.Service;
using System.Data;

namespace CarpaServer.Account
{
    /// <summary>
    /// 品类进销存(按供应商)
    /// </summary>
    [NeedLogin]
    public class QueryTypeInputBtypeService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["startdate"] = SysData.MothFirstDay;
        }
    }

    /// <summary>
    /// 资产类统计
    /// </summary>
    [NeedLogin]
    public class Js_BassetReportHistroyBaseService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            string iLoaddatestarttime = PageParams.GetValue<string>("period");
            string startdate=string.Empty;
            string enddate=string.Empty;
            string monthno=string.Empty;
            DataRow dr;

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@period", iLoaddatestarttime);
                // Only the first matching row is read, and rows whose MonthNo is '本期' are
                // excluded. When no row matches, dr is null and the three strings stay empty, so
                // the page gets empty dates instead of an error.
                dr = dbHelper.ExecuteFirstRowSQL("select startdate,enddate,monthno from monthproc where MonthNo<>'本期' AND period=@period");
                if (dr != null)
                {
                    startdate = AppUtils.DateToStr(dr["startdate"]);
                    enddate = AppUtils.DateToStr(dr["enddate"]);
                    monthno = dr["monthno"].ToString();
                }
            }

            IHashObject header = new HashObject();
            Context["header"] = header;

            Base.BaseUtils.InitPageRows(Context);
            Context["startdate"] = startdate;
            Context["enddate"] = enddate;
            Context["monthNo"] = monthno;
            Context["list"] = new BassetHisReportPagerSource(PageParams);
            // Chooses the branch name shown on the page. A null sfullname falls back to the user's
            // own SFullName, an empty one shows '所辖分支机构', and any other value is used as given.
            Context["sfullname"] = PageParams.GetValue<string>("sfullname")==null ? UserInfo.SFullName : string.IsNullOrEmpty(PageParams.GetValue<string>("sfullname")) ? "所辖分支机构" : PageParams.GetValue<string>("sfullname");
        }
    }

    [Serializable]
    class BassetHisReportPagerSource : XWDbPagerDataSource
    {
        /// <summary>
        /// Running total written by DoQuery and read by AddSummaryItems, so the footer reflects the
        /// last query run on this instance.
        /// </summary>
        decimal sumQty = 0;
        /// <summary>
        /// The result table is left out of serialization, so after the source is deserialized it is
        /// null until DoQuery runs again.
        /// </summary>
        [NonSerialized]
        private DataTable table = null;

        public BassetHisReportPagerSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            // Defaults the branch to the logged-in user's StypeID only when stypeid reads as null.
            // An explicit value, even an empty one, is kept.
            if (queryParams["stypeid"] == null)
                queryParams["stypeid"] = UserInfo.StypeID;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            table = BassetHisReportPageHelper.List(queryParams);
            // Reset before summing so that a repeated query does not add onto the previous total.
            sumQty = 0;
            foreach (DataRow row in table.Rows)
            {
                // Only rows whose typeid text is shorter than nine characters count, and DBNull
                // totals are skipped. For example, rows with typeid lengths 5 and 10 and totals 3
                // and 7 give a sumQty of 3.
                if (row["typeid"].ToString().Length < 9)
                {
                    if (!(row["total"]==System.DBNull.Value))
                    {
                        sumQty += Convert.ToDecimal(row["total"]);
                    }
                }
            }
            return table;
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // Both footer columns show the same precomputed sum, not a per-column framework total.
            items.Add("total",sumQty);
            items.Add("total1", sumQty);
        }
    }

    [Serializable]
    class BassetHisReportPageHelper
    {
        /// <summary>
        /// Opens its own connection instead of using the DbHelper given to DoQuery. The arguments
        /// are positional: user id, the literal "bassert", stypeid and period, so their order must
        /// match the procedure's parameter order.
        /// </summary>
        public static DataTable List(IDictionary<string, object> queryParams)
        {
            DataTable dt = new DataTable();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                //基础资料所选系列
                dt = dbHelper.ExecuteProcedure("Gp_qrDealinCircs_CARERP",
                    new object[]{
                                UserInfo.UserID,
                                "bassert",
                                queryParams["stypeid"],
                                queryParams["period"]
                                });
            }
            return dt;
        }
    }

    /// <summary>
    /// 我方返利查询
    /// </summary>
    [NeedLogin]
    public class DwHkFxListService : PageService
    {
        public override void Initialize()
        {

            base.Initialize();
            // The same bill type list goes into PageParams, where DwHkListDataSource reads it, and
            // into the Context for the page. The two strings must be changed together.
            PageParams["billtypeid"] = "4,11,305,45,141,115,116,148,149,93,85,159,160,167,168,172,189,181";
            Context["BillTypeids"] = "4,11,305,45,141,115,116,148,149,93,85,159,160,167,168,172,189,181";
            Context["DwHkListDataSource"] = new DwHkListDataSource(PageParams);
            Context["IsForeignCurrency"] = SysData.IsForeignCurrency;
            //提供费用单挂往来单接口
            PageParams["expensetoar"] = SysData.expensetoar;
        }
        
    }

    [Serializable]
    public class DwHkListDataSource : XWDbPagerDataSource
    {
        public DwHkListDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            queryParams.CheckSetValue("etypeid", UserInfo.PublicManEty);
            // ToString here needs btypeid to be present and non-null. An empty value is replaced
            // with "00000" before the query.
            if (string.IsNullOrEmpty(queryParams["btypeid"].ToString()))
            {
                queryParams["btypeid"] = "00000";
            }
            queryParams["OperatorID"] = UserInfo.UserID;
            queryParams["datSCreateDate"] = queryParams["cstartdate"];
            queryParams["datECreateDate"] = queryParams["cenddate"];

            //单据类型加附近费用单
            string billtypeid = queryParams["billtypeid"].ToString();
            // When expensetoar is 1, bill type 36 is appended to the list. For example,
            // "4,11,...,181" becomes "4,11,...,181,36", which is stored under BillTypeId.
            if (SysData.expensetoar == 1) 
                billtypeid += ",36";
            queryParams["BillTypeId"] = billtypeid;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_QueryMoneyBTypeList", queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("xs");
            items.Add("othertotal");
            items.Add("hk");
            items.Add("preferencemoney");
            items.Add("adar");
            items.Add("ar");
            items.Add("arp");
            items.Add("arlimit");
            if (queryParams.GetValue<int>("cid", 0) != 0 || !SysData.IsForeignCurrency)
            {
                items.Add("nxs");
                items.Add("nothertotal");
                items.Add("nhk");
                items.Add("npreferencemoney");
                items.Add("nadar");
                items.Add("nar");
                items.Add("narp");
            }
        }
    }

    /// <summary>
    /// Calls the same procedure as DwHkListDataSource, but with positional arguments taken from
    /// startdate, enddate, btypeid, etypeid, cstartdate, cenddate and billtypes. GetResultTable
    /// returns the table unchanged.
    /// </summary>
    public class DwHkListDataSourceHelper
    {
        private DbHelper dbHelper;
        public DwHkListDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        public DataTable DoQuery(IDictionary<string, object> queryParams)
        {
            return GetResultTable(dbHelper.ExecuteProcedure("Web_QueryMoneyBTypeList",
                new object[]{
                            queryParams["startdate"],
                            queryParams["enddate"],

                            queryParams["btypeid"],
                            queryParams["etypeid"],
                            UserInfo.UserID,
                            queryParams["cstartdate"],
                            queryParams["cenddate"],
                            queryParams["billtypes"]
                            }));
        }
        public DataTable GetResultTable(DataTable dt)
        {
            return dt;
        }
    }
}
