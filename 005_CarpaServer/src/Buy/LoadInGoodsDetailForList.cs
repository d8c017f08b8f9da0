/*
 * Serves a paged list of purchase-detail rows. The page service puts the title, the raw page
 * parameters, the data source and the permission flags into the context. The data source is marked
 * DelayQuery and hands each query to a helper, which binds the page parameters to a stored
 * procedure. Summary rows total the Qty, total and RetailTotal columns.
 */
namespace CarpaServer.Buy
{
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;
    using Galbenia.XiWa.Script;
    using System;
    using System.Data;

    public class LoadInGoodsDetailForListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["title"] = "商品采购明细表--列表";
            base.Context["info"] = base.PageParams;
            base.Context["LoadInGoodsDetailForListDataSource"] = new LoadInGoodsDetailForListDataSource(base.PageParams);
            base.Context["enablePrint"] = UserLimit.SPCGTJ_DY;
            // ReplaceText is empty when UserLimit.SPCGTJ_CBCK is set and "****" otherwise.
            // ShowRetail follows the same pattern with UserLimit.SJQX_LSJ.
            base.Context["ReplaceText"] = UserLimit.SPCGTJ_CBCK ? "" : "****"; 
            base.Context["ShowRetail"] = UserLimit.SJQX_LSJ ? "" : "****"; 
        }
    }

    [Serializable, DelayQuery]
    public class LoadInGoodsDetailForListDataSource : XWDbPagerDataSource
    {
        public LoadInGoodsDetailForListDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            // The constructor only stores the parameters. The query runs later, through DoQuery.
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            LoadInGoodsDetailForListDataSourceHelper helper = new LoadInGoodsDetailForListDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("Qty");
            items.Add("total");
            items.Add("RetailTotal"); 
        }
    }

    public class LoadInGoodsDetailForListDataSourceHelper
    {
        
        private DbHelper dbHelper;

        public LoadInGoodsDetailForListDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }


        /// <summary>
        /// Some parameter names differ from the page keys: StartDate is sent as BeginDate and
        /// Enddate as EndDate. Only pricetype goes through ToString, so a missing pricetype throws
        /// before the procedure runs, while the other values are passed as they are. OperatorId
        /// comes from the logged-in user, not from the page.
        /// </summary>
        public DataTable DoQuery(IHashObject queryParams)
        {
            dbHelper.AddParameter("VchTypeID", queryParams["vtypeid"]);
            dbHelper.AddParameter("BeginDate", queryParams["StartDate"]);
            dbHelper.AddParameter("EndDate", queryParams["Enddate"]);
            dbHelper.AddParameter("PtypeID", queryParams["ptypeid"]);
            dbHelper.AddParameter("BtypeID", queryParams["btypeid"]);
            dbHelper.AddParameter("KtypeID", queryParams["ktypeid"]);
            dbHelper.AddParameter("EtypeID", queryParams["etypeid"]);
            dbHelper.AddParameter("branchid", queryParams["branchid"]);
            dbHelper.AddParameter("pricetype", queryParams["pricetype"].ToString());
            dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);
            DataTable dt = new DataTable();
            dt = dbHelper.ExecuteProcedure("FN_FZBuyBillDetail_bfy");
            return dt;
        }
    }
}
