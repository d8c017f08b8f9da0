/*
 * Serves a per-customer sales summary page. Initialize gathers the unit, branch and dates for
 * display, defaulting the dates, and sets the cost-masking text and the print permission. The data
 * source calls FN_FZQueryBtypeSaleList with the unit, dates, branch and current user, and asks for
 * nine sales, cost, profit and receivable columns to be totalled.
 */
namespace CarpaServer.SaleSystem {
    using System;
    using System.Data;
    using Galbenia.Web;
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;
    using Galbenia.XiWa.Script;

    public class UQueryBtypeSaleListService : PageService {

        #region 页面数据初始化带入

        public override void Initialize() {
            base.Initialize();
            //返回日期
            string fdate = PageParams.ContainsKey("startdate") && PageParams["startdate"] != null ? PageParams["startdate"].ToString() : AppUtils.CheckMonthProcDate();
            string edate = PageParams.ContainsKey("enddate") && PageParams["enddate"] != null ? PageParams["enddate"].ToString() : AppUtils.GetCruDate();

            IHashObject tileInfo = new HashObject();
            tileInfo["btypeid"] = PageParams.ContainsKey("btypeid") && PageParams["btypeid"] != null ? PageParams["btypeid"].ToString() : "";
            tileInfo["bfullname"] = PageParams.ContainsKey("bfullname") && PageParams["bfullname"] != null ? PageParams["bfullname"].ToString() : "";
            tileInfo["startdate"] = fdate;
            tileInfo["enddate"] = edate;
            // ctypeid and cfullname are copied as stored, without conversion to string or an
            // empty-string default.
            tileInfo["ctypeid"] = PageParams["ctypeid"];
            tileInfo["cfullname"] = PageParams["cfullname"];
            Context["info"] = tileInfo;
            // The data source gets PageParams itself; tileInfo is for display only.
            Context["UQueryBtypeSaleListDataSource"] = new UQueryBtypeSaleListDataSource(PageParams);

            //设置是否打印
            Context["ReplaceText"] = UserLimit.KHYWTJ_CBCK ? "" : "****";
            Context["enablePrint"] = UserLimit.KHYWTJ_DY;
        }
        #endregion
    }

    [Serializable]
    [DelayQuery]
    public class UQueryBtypeSaleListDataSource : XWDbPagerDataSource {

        /// <summary>
        /// Keeps the page parameters; each DoQuery builds a new helper around the DbHelper it is
        /// given.
        /// </summary>
        public UQueryBtypeSaleListDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString) {
            this.queryParams = pageParams;
        }

        #region 重写 DoQuery 方法
        protected override DataTable DoQuery(DbHelper dbHelper) {
            UQueryBtypeSaleListDataSourceHelper helper = new UQueryBtypeSaleListDataSourceHelper(dbHelper);
            return helper.DoQuery(this.queryParams);
        }
        #endregion

        #region 重写AddSummaryItems 添加要合计的字段
        public override void AddSummaryItems(SummaryItemCollection items) {
            items.Add("qty");                                              //销量
            items.Add("Total");                                            //统计的是 销售额
            items.Add("CostTotal");                                        //销售成本
            items.Add("Profittotal");                                      //销售毛利
            items.Add("OtherTotal");                                       //其他费用
            items.Add("ExpenseTotal");                                     //营业费用
            items.Add("GainTotal");                                        //营业利润
            items.Add("ArTotal");                                          //应收
            items.Add("BackTotal");                                        //退货金额
        }
        #endregion
    }
    /// <summary>
    /// Holds the DbHelper for one query: named parameters are added to it, then the procedure is
    /// run.
    /// </summary>
    public class UQueryBtypeSaleListDataSourceHelper {
        private DbHelper dbHelper;

        public UQueryBtypeSaleListDataSourceHelper(DbHelper dbHelper) {
            this.dbHelper = dbHelper;
        }
        public DataTable DoQuery(IHashObject queryParams) {
            this.dbHelper.AddParameter("@Btypeid", queryParams["btypeid"]);
            this.dbHelper.AddParameter("@szStartDate", queryParams["startdate"]);
            this.dbHelper.AddParameter("@szEndDate", queryParams["enddate"]);
            this.dbHelper.AddParameter("@branchid", queryParams["ctypeid"]);
            this.dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());
            DataTable table = this.dbHelper.ExecuteProcedure("FN_FZQueryBtypeSaleList");
            return table;
        }
    }
}
