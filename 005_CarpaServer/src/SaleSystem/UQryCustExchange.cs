/*
 * Serves a customer exchange statistics page whose default dates run from the month-processing
 * date to the current date. Its data source blanks the unit and date keys when it is built. It
 * then runs FZCustExchangeStat with five positional arguments and asks for six quantity and amount
 * columns to be totalled.
 */
namespace CarpaServer.SaleSystem {
    using System;
    using System.Data;
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;
    using Galbenia.XiWa.Script;

    public class UQryCustExchangeService : PageService {

        #region 页面数据初始化带入

        public override void Initialize() {
            base.Initialize();
            //设置默认查询时间
            Context["startdate"] = AppUtils.CheckMonthProcDate();
            Context["enddate"] = AppUtils.GetCruDate();
            Context["UQryCustExchangeDataSource"] = new UQryCustExchangeDataSource(PageParams);  //传入了pageparams里面放置了所有的查询条件，source可以通过它获取
        }

        #endregion
    }
    [Serializable]
    [DelayQuery]
    public class UQryCustExchangeDataSource : XWDbPagerDataSource {

        //构造函数
        public UQryCustExchangeDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString) {
            // The constructor overwrites btypeid, startdate and enddate with empty strings. Any
            // values that arrived in the page parameters are dropped, and a query only sees values
            // set after construction.
            this.queryParams = pageParams;
            this.queryParams["btypeid"] = "";
            this.queryParams["startdate"] = "";
            this.queryParams["enddate"] = "";
        }

        #region 重写 DoQuery 方法
        protected override DataTable DoQuery(DbHelper dbHelper) {
            UQryCustExchangeDataSourceHelper helper = new UQryCustExchangeDataSourceHelper(dbHelper);
            return helper.DoQuery(this.queryParams);
        }
        #endregion

        #region 重写AddSummaryItems 添加要合计的字段
        public override void AddSummaryItems(SummaryItemCollection items) {
            items.Add("qty2");
            items.Add("qty1");
            items.Add("total2");
            items.Add("total1");
            items.Add("nowchange");
            items.Add("inichange");
        }
        #endregion
    }

    public class UQryCustExchangeDataSourceHelper {
        private DbHelper dbHelper;

        public UQryCustExchangeDataSourceHelper(DbHelper dbHelper) {
            this.dbHelper = dbHelper;
        }
        public DataTable DoQuery(IHashObject queryParams) {
            // Arguments are positional: unit id, an empty string, "0", start date, end date. Their
            // order must match the procedure's parameter list.
            DataTable table = this.dbHelper.ExecuteProcedure("FZCustExchangeStat", new object[] { queryParams["btypeid"], "", "0",
                queryParams["startdate"],
                queryParams["enddate"] });
            return table;
        }
    }
}
