/*
 * Sets up the available-stock list page by filling the page context with its title, the
 * assist-type list, the raw page parameters, print permission and a paged data source built from
 * those same parameters. The data source passes each query to
 * QueryVirtualGoodsListDataSourceHelper with the stored parameters, and it lists the quantity
 * columns that get summary totals.
 */
using System;
using System.Data;

using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;


namespace CarpaServer.Stock
{
    public class QueryVirtualGoodsListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["title"] = "可用库存查询--列表";
            Context["AssisttypeList"] = AppUtils.GetAssisttype();
            Context["obj"] = PageParams;
            Context["QueryVirtualGoodsListDataSource"] = new QueryVirtualGoodsListDataSource(PageParams);
            Context["enablePrint"] = UserLimit.KYKCCX_DY;

            // Both flags are the negation of IsJmOperator, so such operators get a disabled branch
            // selector and the optional columns hidden.
            bool IfIsJm = AppUtils.UserInfo.IsJmOperator;
            Context["BranchIsEnabled"] = !IfIsJm;
            Context["ColIsVisable"] = !IfIsJm;
        }
    }

    [Serializable]
    [DelayQuery]
    public class QueryVirtualGoodsListDataSource : XWDbPagerDataSource
    {
        public QueryVirtualGoodsListDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            QueryVirtualGoodsListDataSourceHelper helper = new QueryVirtualGoodsListDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

        /// <summary>
        /// These quantity columns are the ones given summary totals.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("Qty");
            items.Add("DraftQtyIn");
            items.Add("DraftQtyOut");
            items.Add("DraftQtyAll");
            items.Add("OrderQtybuy");
            items.Add("OrderQtysale");
            items.Add("OrderQtySendIn");
            items.Add("OrderQtySendOut");
            items.Add("OrderQtyJoinIn");                        
            items.Add("OrderQtyJoinOut");
            items.Add("OrderQtyAll");
            items.Add("EnableQty");
            items.Add("VirtualQty");           
        }
    }
}
