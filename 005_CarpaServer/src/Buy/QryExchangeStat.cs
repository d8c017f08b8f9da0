/*
 * Backs the purchase exchange query page. Initialize sets a title, default StartDate and Enddate
 * values from AppUtils, and a delayed-query data source. The data source hands btypeid, BeginDate
 * and EndDate from its params to the FZBuyExchangeStat procedure. It asks for totals of four
 * result columns.
 */
using System;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using CarpaServer.Base;
using Galbenia.XiWa.Script;

namespace CarpaServer.Buy
{
    public class QryExchangeStatService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["title"] = "采购换货查询";
            this.Context["StartDate"] = AppUtils.CheckMonthProcDate();
            this.Context["Enddate"] = AppUtils.GetCruDate();
            this.Context["QryExchangeStatDataSource"] = new QryExchangeStatDataSource(this.PageParams);
        }
    }

    [Serializable]
    [DelayQuery]
    public class QryExchangeStatDataSource : XWDbPagerDataSource
    {
        public QryExchangeStatDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            QryExchangeStatDataSourceHelper helper = new QryExchangeStatDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
        /// <summary>
        /// Lists the result columns to total. Each name must match a column returned by
        /// FZBuyExchangeStat.
        /// </summary>
        public override void AddSummaryItems(Galbenia.Web.Script.SummaryItemCollection items)
        {
            items.Add("ghje");
            items.Add("yhje");
            items.Add("hhye");
            items.Add("IniChange");
        }
    }

    public class QryExchangeStatDataSourceHelper
    {
        private Galbenia.Web.Script.DbHelper dbHelper;

        public QryExchangeStatDataSourceHelper(Galbenia.Web.Script.DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            DataTable dt;
            // Arguments are positional, so their order must match the procedure's parameter list.
            dt = dbHelper.ExecuteProcedure("FZBuyExchangeStat", new object[]{queryParams["btypeid"],queryParams["BeginDate"],queryParams["EndDate"]});
            return dt;
        }
    }
}
