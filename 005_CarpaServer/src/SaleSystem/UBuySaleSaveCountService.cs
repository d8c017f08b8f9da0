/*
 * Sets up the opening-to-closing analysis page. Initialize puts default start and end dates and a
 * delayed-query paging data source into the page context. When the grid asks for rows, the source
 * hands the DbHelper it receives and its stored query parameters to
 * UBuySaleSaveCountDataSourceHelper, which runs the query. The listed columns get summary entries.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.SaleSystem
{
    /// <summary>
    /// 期初余期末分析
    /// </summary>
    public class UBuySaleSaveCountService : PageService
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // The default range runs from CheckMonthProcDate's result to the current date; these
            // values fill the page's filter fields.
            this.Context["startdate"] = AppUtils.CheckMonthProcDate();
            this.Context["enddate"] = AppUtils.GetCruDate();
            this.Context["UBuySaleSaveCountDataSource"] = new UUBuySaleSaveCountDataSource(base.PageParams);
        }
    }

    [Serializable()]
    [DelayQueryAttribute]
    public class UUBuySaleSaveCountDataSource : XWDbPagerDataSource
    {
        /// <summary>
        /// 期初余期末分析
        /// </summary>
        /// <param name="pageParams"></param>
        public UUBuySaleSaveCountDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            // startdate, enddate, ptypeid and ktypeid start blank in the stored parameters, so a
            // query made before the page fills them sends empty values to the procedure. branchid
            // is kept as received.
            this.queryParams = pageParams;
            queryParams["startdate"] = "";
            queryParams["enddate"] = "";

            queryParams["ptypeid"] = "";
            queryParams["ktypeid"] = "";
        }

        /// <summary>
        /// A new helper is built for each query and uses the DbHelper that the paging base
        /// supplies.
        /// </summary>
        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            UBuySaleSaveCountDataSourceHelper helper = new UBuySaleSaveCountDataSourceHelper(dbHelper);
            return helper.DoQuery(this.queryParams);
        }

        /// <summary>
        /// Adds summary entries by column name for the quantity and amount pairs, the cost column
        /// and Profit.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("befNum");
            items.Add("befTotal");

            items.Add("currBuyNum");
            items.Add("currBuyTotal");

            items.Add("admeasureNum");
            items.Add("admeasureTotal");

            items.Add("currSaleCost");

            items.Add("acceptNum");
            items.Add("acceptTotal");

            items.Add("currSaleNum");
            items.Add("currSaleTotal");
            items.Add("currSaleCost");

            items.Add("finalNum");
            items.Add("finalTotal");

            items.Add("Profit");
        }
    }
}
