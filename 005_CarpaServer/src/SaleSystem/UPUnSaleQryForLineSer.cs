/*
 * Serves a report page of goods with no sales over a date range, filtered by goods, branch, stock,
 * unit and up to eight attribute pairs. Initialize copies the incoming filters and dates into an
 * "info" object for display. The data source, however, is given the raw page parameters, so the
 * query reads whatever those hold when it runs. The helper turns those parameters into named
 * parameters for FZGetUnSaleData, replacing "no selection" markers with -1, and returns the
 * procedure's table.
 */
namespace CarpaServer.SaleSystem {
    using System;
    using System.Data;
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;
    using Galbenia.XiWa.Script;
    public class UPUnSaleQryForLineService : PageService {

        #region 页面数据初始化带入

        public override void Initialize() {
            base.Initialize();

            //返回日期
            string sdate = PageParams.ContainsKey("startdate") && PageParams["startdate"] != null ? PageParams["startdate"].ToString() : AppUtils.CheckMonthProcDate();
            string edate = PageParams.ContainsKey("enddate") && PageParams["enddate"] != null ? PageParams["enddate"].ToString() : AppUtils.GetCruDate();

            IHashObject pattern = new HashObject();
            // Absent or null filters become empty strings, so the page reads a string for every
            // field of "info".
            pattern["ptypeid"] = PageParams.ContainsKey("ptypeid") && PageParams["ptypeid"] != null ? PageParams["ptypeid"].ToString() : "";
            pattern["pfullname"] = PageParams.ContainsKey("pfullname") && PageParams["pfullname"] != null ? PageParams["pfullname"].ToString() : "";
            pattern["branchid"] = PageParams.ContainsKey("branchid") && PageParams["branchid"] != null ? PageParams["branchid"].ToString() : "";
            pattern["cfullname"] = PageParams.ContainsKey("cfullname") && PageParams["cfullname"] != null ? PageParams["cfullname"].ToString() : "";
            pattern["ktypeid"] = PageParams.ContainsKey("ktypeid") && PageParams["ktypeid"] != null ? PageParams["ktypeid"].ToString() : "";
            pattern["kfullname"] = PageParams.ContainsKey("kfullname") && PageParams["kfullname"] != null ? PageParams["kfullname"].ToString() : "";
            pattern["btypeid"] = PageParams.ContainsKey("btypeid") && PageParams["btypeid"] != null ? PageParams["btypeid"].ToString() : "";
            pattern["bfullname"] = PageParams.ContainsKey("bfullname") && PageParams["bfullname"] != null ? PageParams["bfullname"].ToString() : "";
            pattern["startdate"] = sdate;
            pattern["enddate"] = edate;
            Context["info"] = pattern;
            Context["AssisttypeList"] = AppUtils.GetAssisttype();

            // Built from PageParams rather than pattern, so the otypeid and otypeParentId keys the
            // helper reads must come from the page itself.
            Context["UPUnSaleQryForLineDataSource"] = new UPUnSaleQryForLineDataSource(PageParams);
            // 设置零售价是否显示
            Context["ShowRetail"] = UserLimit.SJQX_LSJ ? "" : "****";
        }

        #endregion
    }

    /// <summary>
    /// Holds a reference to the page parameters; DoQuery creates a fresh helper on each call, using
    /// the DbHelper it is given.
    /// </summary>
    [Serializable]
    [DelayQuery]
    public class UPUnSaleQryForLineDataSource : XWDbPagerDataSource {

        public UPUnSaleQryForLineDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString) {
            this.queryParams = pageParams;
        }

        #region 重写 DoQuery 方法
        protected override DataTable DoQuery(DbHelper dbHelper) {
            UPUnSaleQryForLineDataSourceHelper helper = new UPUnSaleQryForLineDataSourceHelper(dbHelper);
            return helper.DoQuery(this.queryParams);
        }
        #endregion
    }

    /// <summary>
    /// Wraps one DbHelper. Parameters added to that DbHelper are not cleared here, so one helper
    /// serves a single DoQuery call.
    /// </summary>
    public class UPUnSaleQryForLineDataSourceHelper {
        private DbHelper dbHelper;

        public UPUnSaleQryForLineDataSourceHelper(DbHelper dbHelper) {
            this.dbHelper = dbHelper;
        }

        /// <summary>
        /// Reads otypeid1–8 and otypeParentId1–8 through ToString, so each of those keys needs a
        /// non-null value, or the call throws before the procedure runs.
        /// </summary>
        public DataTable DoQuery(IHashObject queryParams) {
            this.dbHelper.AddParameter("DateBegin", queryParams["startdate"]);
            this.dbHelper.AddParameter("DateEnd", queryParams["enddate"]);
            this.dbHelper.AddParameter("Btypeid", queryParams["btypeid"]);
            this.dbHelper.AddParameter("Ptypeid", queryParams["ptypeid"]);
            this.dbHelper.AddParameter("Ktypeid", queryParams["ktypeid"]);
            // An empty attribute value means no filter and is sent as -1. For example, otypeid3 =
            // "" gives attrib3 = -1, while otypeid3 = "12" is passed unchanged.
            this.dbHelper.AddParameter("attrib1", queryParams["otypeid1"].ToString() == "" ? (object)(-1) : queryParams["otypeid1"]);//查询条件
            this.dbHelper.AddParameter("attrib2", queryParams["otypeid2"].ToString() == "" ? (object)(-1) : queryParams["otypeid2"]);
            this.dbHelper.AddParameter("attrib3", queryParams["otypeid3"].ToString() == "" ? (object)(-1) : queryParams["otypeid3"]);
            this.dbHelper.AddParameter("attrib4", queryParams["otypeid4"].ToString() == "" ? (object)(-1) : queryParams["otypeid4"]);
            this.dbHelper.AddParameter("attrib5", queryParams["otypeid5"].ToString() == "" ? (object)(-1) : queryParams["otypeid5"]);
            this.dbHelper.AddParameter("attrib6", queryParams["otypeid6"].ToString() == "" ? (object)(-1) : queryParams["otypeid6"]);
            this.dbHelper.AddParameter("attrib7", queryParams["otypeid7"].ToString() == "" ? (object)(-1) : queryParams["otypeid7"]);
            this.dbHelper.AddParameter("attrib8", queryParams["otypeid8"].ToString() == "" ? (object)(-1) : queryParams["otypeid8"]);

            // Attribute categories use "0", not the empty string, as their no-selection marker,
            // and it too is sent as -1.
            this.dbHelper.AddParameter("Assist1TypeID", queryParams["otypeParentId1"].ToString() == "0" ? (object)(-1) : queryParams["otypeParentId1"]);//属性分类
            this.dbHelper.AddParameter("Assist2TypeID", queryParams["otypeParentId2"].ToString() == "0" ? (object)(-1) : queryParams["otypeParentId2"]);
            this.dbHelper.AddParameter("Assist3TypeID", queryParams["otypeParentId3"].ToString() == "0" ? (object)(-1) : queryParams["otypeParentId3"]);
            this.dbHelper.AddParameter("Assist4TypeID", queryParams["otypeParentId4"].ToString() == "0" ? (object)(-1) : queryParams["otypeParentId4"]);
            this.dbHelper.AddParameter("Assist5TypeID", queryParams["otypeParentId5"].ToString() == "0" ? (object)(-1) : queryParams["otypeParentId5"]);
            this.dbHelper.AddParameter("Assist6TypeID", queryParams["otypeParentId6"].ToString() == "0" ? (object)(-1) : queryParams["otypeParentId6"]);
            this.dbHelper.AddParameter("Assist7TypeID", queryParams["otypeParentId7"].ToString() == "0" ? (object)(-1) : queryParams["otypeParentId7"]);
            this.dbHelper.AddParameter("Assist8TypeID", queryParams["otypeParentId8"].ToString() == "0" ? (object)(-1) : queryParams["otypeParentId8"]);
            // Colour and size are always sent as empty strings and imode as 2, whatever the page
            // passes.
            this.dbHelper.AddParameter("Colorid", "");
            this.dbHelper.AddParameter("Sizeid", "");
            this.dbHelper.AddParameter("imode", 2);//查询模式
            this.dbHelper.AddParameter("branchid", queryParams["branchid"]);
            // The procedure's table is returned as is, with no filtering or summary columns added
            // here.
            DataTable table = this.dbHelper.ExecuteProcedure("FZGetUnSaleData");
            return table;
        }
    }
}
