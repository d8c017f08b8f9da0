/*
 * Paged list of customer sales receipts. Initialization echoes the begin and end dates to the page
 * and hands the page parameters, tagged with the operator id, to a data source. The data source
 * runs WEB_Sale_SaleReceiptsList and sums the total, preference, settled and unsettled money
 * columns.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web.Validation.Validators;
using Galbenia.XiWa.Script;
using Galbenia.XiWa.UI;

namespace CarpaServer.Sale
{
    [NeedLogin()]
    public class SalesReceiptsListService : PageService
    {

        public override void Initialize()
        {
            base.Initialize();
            Context["begindate"] = PageParams["begindate"];
            Context["enddate"] = PageParams["enddate"];
            // OperatorID is written into PageParams before the data source is built, and the data
            // source keeps this same object as its query parameters, so the procedure always
            // receives the logged-in user.
            PageParams["OperatorID"] = UserInfo.UserID;

            Context["SalesReceipts"] = new SaleReceiptsDataSoruce(PageParams);
        }
    }

    /// <summary>
    /// 客户销售单
    /// </summary> 
    [Serializable]
    public class SaleReceiptsDataSoruce : XWDbPagerDataSource
    {
        public SaleReceiptsDataSoruce(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // The query parameters are taken as given; each DoQuery call passes them unchanged to
            // the procedure.
            this.queryParams = pageParams;
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("WEB_Sale_SaleReceiptsList", this.queryParams);
        }
        /// <summary>
        /// These four totals are added to the pager summary alongside the procedure's rows.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("sum_totalmoney");
            items.Add("sum_preferencemoney");
            items.Add("sum_settledmoney");
            items.Add("sum_nonsettledmoney");
        }
    }
}
