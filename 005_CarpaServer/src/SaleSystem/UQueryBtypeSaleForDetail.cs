/*
 * Serves a per-customer sales detail page. Initialize derives display info and a bill-type tag
 * from the branch id, and hands the raw page parameters to the data source. The helper calls
 * FN_SaleBillDetail in "S_khyw" mode for the chosen unit and branch, with the current user as
 * operator. Unless red-reversal bills are wanted, it then keeps only rows whose RedOld is not 'T'.
 * Increase and Reduce are totalled.
 */
namespace CarpaServer.SaleSystem {
    using System;
    using System.Data;
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;
    using Galbenia.XiWa.Script;
    public class UQueryBtypeSaleForDetailService : PageService {

        #region 页面数据初始化带入

        public override void Initialize() {
            base.Initialize();
            //返回日期
            string sdate = PageParams.ContainsKey("startdate") && PageParams["startdate"] != null ? PageParams["startdate"].ToString() : AppUtils.CheckMonthProcDate();
            string edate = PageParams.ContainsKey("enddate") && PageParams["enddate"] != null ? PageParams["enddate"].ToString() : AppUtils.GetCruDate();
            IHashObject pattern = new HashObject();
            pattern["ctypeid"] = PageParams.ContainsKey("ctypeid") && PageParams["ctypeid"] != null ? PageParams["ctypeid"].ToString() : "";
            pattern["cfullname"] = PageParams.ContainsKey("cfullname") && PageParams["cfullname"] != null ? PageParams["cfullname"].ToString() : "";
            pattern["btypeid"] = PageParams.ContainsKey("btypeid") && PageParams["btypeid"] != null ? PageParams["btypeid"].ToString() : "";
            pattern["bfullname"] = PageParams.ContainsKey("bfullname") && PageParams["bfullname"] != null ? PageParams["bfullname"].ToString() : "";
            pattern["startdate"] = sdate;
            pattern["enddate"] = edate;
            Context["btypeTag"] = 30;
            if (pattern["ctypeid"].ToString() != "") {       //获取单据类型：30为销售单，32为零售单
                // Only the first five characters decide: "0000100002" gives 30 and "0000200001"
                // gives 32. A non-empty ctypeid shorter than five characters makes Substring throw
                // ArgumentOutOfRangeException.
                if (pattern["ctypeid"].ToString().Substring(0, 5) == "00001") {
                    Context["btypeTag"] = 30;
                } else {
                    Context["btypeTag"] = 32;
                }
            }

            Context["info"] = pattern;
            // Given PageParams, not pattern, so the query uses the dates as passed rather than the
            // defaults computed above.
            Context["UQueryBtypeSaleForDetailDataSource"] = new UQueryBtypeSaleForDetailDataSource(PageParams);
            Context["enablePrint"] = UserLimit.KHYWTJ_DY;
        }

        #endregion
    }

    [Serializable]
    [DelayQuery]
    public class UQueryBtypeSaleForDetailDataSource : XWDbPagerDataSource {

        public UQueryBtypeSaleForDetailDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString) {
            this.queryParams = pageParams;
        }

        #region 重写 DoQuery 方法
        protected override DataTable DoQuery(DbHelper dbHelper) {
            UQueryBtypeSaleForDetailDataSourceHelper helper = new UQueryBtypeSaleForDetailDataSourceHelper(dbHelper);
            return helper.DoQuery(this.queryParams);
        }
        #endregion

        #region 重写AddSummaryItems 添加要合计的字段
        public override void AddSummaryItems(SummaryItemCollection items) {
            // Only these two columns are totalled; the other columns in the detail rows get no
            // summary.
            items.Add("Increase");
            items.Add("Reduce");
        }
        #endregion
    }

    public class UQueryBtypeSaleForDetailDataSourceHelper {
        private DbHelper dbHelper;

        public UQueryBtypeSaleForDetailDataSourceHelper(DbHelper dbHelper) {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams) {
            // This is an unboxing cast: ifshowred must hold a boxed bool, otherwise the cast
            // throws before any parameter is added.
            Boolean showred = (Boolean)queryParams["ifshowred"];      //下载红冲单

            this.dbHelper.AddParameter("@Mode", "S_khyw");
            this.dbHelper.AddParameter("@startdate", queryParams["startdate"]); //开始日期使用接收到的数据
            this.dbHelper.AddParameter("@enddate", queryParams["enddate"]); //结束日期使用接收到的数据
            this.dbHelper.AddParameter("@PtypeId", "");         //先查所有的， 然后在页面处理
            this.dbHelper.AddParameter("@BtypeId", queryParams["btypeid"]); //往来单位
            this.dbHelper.AddParameter("@EtypeId", "");           //这个不需要
            this.dbHelper.AddParameter("@KtypeId", "");           //这个不需要
            // The page's ctypeid is the value this procedure receives as its branch.
            this.dbHelper.AddParameter("@Branchid", queryParams["ctypeid"]);//营业点
            this.dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());
            this.dbHelper.AddParameter("@ifxiaopiao", 0);//小票
            this.dbHelper.AddParameter("@ifdraft", 0);//草稿单
            DataTable table = this.dbHelper.ExecuteProcedure("FN_SaleBillDetail");

            // When red-reversal bills are not wanted, the table is replaced by a filtered copy.
            if (showred == false) { table = FormatData(table); }
            return table;
        }

        #region "自定义方法"
        /// <summary>
        /// Setting RowFilter on the DefaultView and calling ToTable builds a new table with the
        /// same columns, holding only rows whose RedOld differs from 'T'. The input table keeps all
        /// its rows, but its DefaultView is left filtered.
        /// </summary>
        private DataTable FormatData(DataTable table) {
            System.Data.DataView dv = table.DefaultView;
            dv.RowFilter = "RedOld <>'T' ";
            table = dv.ToTable();
            return table;
        }
        #endregion
    }
}
