/*
 * Serves the consignment reconciliation page. Initialize sets the title, a default date range in
 * the info object, the print permission flag, and a MarketCheckDebtDataSource over the raw page
 * parameters. The data source's DoQuery hands its DbHelper to MarketCheckDebtDataSourceHelper. The
 * helper runs FzMarketShopAccount for the date range and current operator, then appends a computed
 * balance column to each row. The summary list names the columns the pager totals.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Account
{
    public class MarketCheckDebtService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["title"] = "代销对账";


            IHashObject info = new HashObject();


            // These defaults go only to the view; the data source reads startdate and enddate from
            // PageParams.
            info["startdate"] = AppUtils.CheckMonthProcDate();
            info["enddate"] = AppUtils.GetCruDate();
            Context["info"] = info;

            Context["isEnabled"] = UserLimit.DXDZ_DY;

            Context["MarketCheckDebtDataSource"] = new MarketCheckDebtDataSource(PageParams);
        }
    }

    [Serializable, DelayQuery]
    public class MarketCheckDebtDataSource : XWDbPagerDataSource
    {
        public MarketCheckDebtDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            MarketCheckDebtDataSourceHelper helper = new MarketCheckDebtDataSourceHelper(dbHelper);

            return helper.DoQuery(queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("ARTotal00");
            items.Add("total");
            items.Add("DeductTotal");
            items.Add("YsMoney");
            items.Add("FYMoney");
            items.Add("HKMoney");
            items.Add("ysye");
        }
    }

    public class MarketCheckDebtDataSourceHelper
    {
        private DbHelper dbHelper;

        public MarketCheckDebtDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            dbHelper.AddParameter("BeginDate", queryParams["startdate"]);
            dbHelper.AddParameter("EndDate", queryParams["enddate"]);
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID);

            DataTable dt =dbHelper.ExecuteProcedure("FzMarketShopAccount");
            dt = GetResultDataTable(dt);
            return dt;
        }

        /// <summary>
        /// Adds the column _ysye = ARTotal00 + YsMoney - FYMoney - HKMoney to each row. Any value
        /// whose text is empty, including DBNull, counts as 0. For example, 100 + 50 - 20 - 30
        /// gives 80, and a row with an empty FYMoney computes as 100 + 50 - 0 - 30 = 120.
        /// </summary>
        public DataTable GetResultDataTable(DataTable dt)
        {
            dt.Columns.Add("_ysye", typeof(decimal));
            foreach (DataRow row in dt.Rows)
            {
                row["_ysye"] = Convert.ToDecimal(row["ARTotal00"].ToString()=="" ? 0: row["ARTotal00"] ) + Convert.ToDecimal(row["YsMoney"].ToString()=="" ? 0:row["YsMoney"] ) - Convert.ToDecimal(row["FYMoney"].ToString()=="" ? 0:row["FYMoney"] ) - Convert.ToDecimal(row["HKMoney"].ToString()=="" ? 0:row["HKMoney"] );
            }
            return dt;
            
        }
    }
}
