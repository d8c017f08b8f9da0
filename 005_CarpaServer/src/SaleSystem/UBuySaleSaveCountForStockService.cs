/*
 * Backs a purchase, sale and stock count report page. Initialize puts default start and end dates
 * in Context and attaches a paged data source. That source delegates to a helper, which runs
 * FZBuySaleSaveCountForStocks with the startdate, enddate and ktypeid page parameters passed by
 * position in that order. The grid totals nine columns, befNum through Profit.
 */
using System;

using Galbenia.Web.Script;
using CarpaServer.Service;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;

namespace CarpaServer.SaleSystem
{
	public class UBuySaleSaveCountForStockService : PageService
	{
        public override void Initialize()
        {
            base.Initialize();
            // The default start date comes from CheckMonthProcDate and the end date from
            // GetCruDate; these go into Context, while the query reads its dates from PageParams.
            Context["startdate"] = AppUtils.CheckMonthProcDate();
            Context["enddate"] = AppUtils.GetCruDate();
            Context["UBuySaleSaveCountForStockDataSource"] = new UBuySaleSaveCountForStockDataSource(PageParams);
        }

	}

    [Serializable]
    [DelayQuery]
    public class UBuySaleSaveCountForStockDataSource : XWDbPagerDataSource
    {
        public UBuySaleSaveCountForStockDataSource(IHashObject pageParams)
			: base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }
        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            UBuySaleSaveCountForStockDataSourceHelper dsHelper = new UBuySaleSaveCountForStockDataSourceHelper(dbHelper);
            return dsHelper.DoQuery(this.queryParams);
        }

        /// <summary>
        /// Registers the nine columns that the grid totals in its summary row.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("befNum");
            items.Add("befTotal");
            items.Add("currBuyNum");
            items.Add("currBuyTotal");
            items.Add("currSaleNum");
            items.Add("currSaleTotal");
            items.Add("finalNum");
            items.Add("finalTotal");
            items.Add("Profit");
        }
    }

    public class UBuySaleSaveCountForStockDataSourceHelper
    {
        /// <summary>
        /// The helper keeps the DbHelper it is given and never disposes it.
        /// </summary>
        private DbHelper dbHelper;
		public UBuySaleSaveCountForStockDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public System.Data.DataTable DoQuery(IHashObject queryParams)
        {
			// The three values are bound by position, so their order here must match the
			// procedure's parameter order: start date, end date, ktypeid. No operator or branch
			// value is passed, unlike the other reports.
			System.Data.DataTable dt = dbHelper.ExecuteProcedure("FZBuySaleSaveCountForStocks",
				queryParams["startdate"],
                queryParams["enddate"],
                queryParams["ktypeid"]
				);

            return dt;
        }
    }
}
