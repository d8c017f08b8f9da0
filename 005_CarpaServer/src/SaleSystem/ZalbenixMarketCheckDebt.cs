/*
 * Queries outstanding balances through a single stored procedure. The page service shows the
 * current date as the start date, exposes a print permission flag and builds a DelayQuery data
 * source over the request bag. The data source hands its DbHelper to a helper and asks the base
 * class to total the Total and ArTotal columns. The helper sends the start date only when
 * IsDateEnable is true and a fixed far date otherwise. It picks the branch from the user's
 * IsJmOperator flag.
 */
using System;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.SaleSystem
{
    /// <summary>
    /// 货品核销余额查询的服务端
    /// </summary>
    public class ZalbenixMarketCheckDebtService : Galbenia.Web.Ajax.PageService
    {
        /// <summary>
        /// 初始化状态包，这是取得客户端请求时的参数的时刻，对状态包的操作都将转换为对客户端页面元素的操作。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // This date only goes to the page context; the helper reads startdate from PageParams,
            // which is not set here.
            Context["startdate"] = AppUtils.GetCruDate();
            Context["ZalbenixMarketCheckDebtDataSource"] = new ZalbenixMarketCheckDebtDataSource(PageParams);
            Context["enablePrint"] = CarpaServer.UserLimit.CQYSK_DY;
        }
    }

    /// <summary>
    /// 货品核销余额查询的数据源
    /// </summary>
    [Serializable]
    [DelayQuery]
    public class ZalbenixMarketCheckDebtDataSource : XWDbPagerDataSource
    {

        public ZalbenixMarketCheckDebtDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override System.Data.DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
        {
            ZalbenixMarketCheckDebtDataSourceHelper helper = new ZalbenixMarketCheckDebtDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("Total");
            items.Add("ArTotal");
        }
    }

    public class ZalbenixMarketCheckDebtDataSourceHelper
    {
        private DbHelper dbHelper;

        public ZalbenixMarketCheckDebtDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            // A missing start date is replaced in the shared bag, so later reads of the same bag
            // see the placeholder; it is bound only when IsDateEnable is true.
            if (queryParams["startdate"] == null)
            {
                queryParams["startdate"] = "9999-99-99";
            }

            dbHelper.AddParameter("Method", 0);
            // Precondition: IsDateEnable must be present as a boxed boolean, because the cast is
            // unchecked. When it is false, 9999-12-31 is sent whatever the start date.
            dbHelper.AddParameter("Date", (Boolean)queryParams["IsDateEnable"] ? queryParams["startdate"] : "9999-12-31");
            dbHelper.AddParameter("BType", string.Empty);
            dbHelper.AddParameter("ifVer", string.Empty);
            dbHelper.AddParameter("Version", string.Empty);
            // Users with IsJmOperator get their own BranchID; every other user is bound to the
            // fixed "00001".
            dbHelper.AddParameter("Branchid", AppUtils.UserInfo.IsJmOperator ? AppUtils.UserInfo.BranchID : "00001");
            dbHelper.AddParameter("Summary", queryParams.GetValue<string>("Summary", ""));
            dbHelper.AddParameter("Operatorid", AppUtils.UserInfo.UserID.ToString());
            DataTable dt = new DataTable();
            dt = dbHelper.ExecuteProcedure("FN_FZWarnVchArtotal");

            return dt;
        }
    }
}
