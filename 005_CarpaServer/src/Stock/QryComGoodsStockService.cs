/*
 * Serves a goods stock query page and its drill-down page. QryComGoodsStockService puts an
 * assist-type list, a title and a paged data source into the page context. The data source keeps
 * the page parameters and, each time the pager queries, passes them to a helper. The helper fills
 * FZComGoodsStock's parameters, runs it and can remove zero-quantity rows.
 * QryComGoodsStockDetailService reuses the same parameters for the detail page.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.XiWa.Script;

namespace CarpaServer.Stock
{
    /// <summary>
    ///  商品库存统计表
    /// </summary>
    public class QryComGoodsStockService : PageService
    {        
        public override void Initialize()
        {
            base.Initialize();
            Context["AssisttypeList"] = AppUtils.GetAssisttype();
            Context["title"] = "库存商品明细查询";
            Context["QryComGoodsStockDataSource"] = new QryComGoodsStockDataSource(this.PageParams);
        }
    }

    /// <summary>
    /// 查询功能表数据集
    /// </summary>
    [Serializable]
    [Galbenia.Web.Script.DelayQuery]
    public class QryComGoodsStockDataSource : Galbenia.XiWa.Script.XWDbPagerDataSource
    {
        /// <summary>
        /// The connection string comes from the current user; the page parameters are only stored
        /// here and are read later by DoQuery.
        /// </summary>
        public QryComGoodsStockDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            QryComGoodsStockDataSourceHelper helper = new QryComGoodsStockDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

        /// <summary>
        /// Qty and Total must match column names in the procedure's result for the summary row to
        /// carry totals.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("Qty");
            items.Add("Total");
        }
    }

    public class QryComGoodsStockDataSourceHelper
    {
        private DbHelper dbHelper;

        public QryComGoodsStockDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            // An empty groupid is sent as -1, and any other value is passed unchanged; note that
            // the ctypeid parameter is what feeds BranchId.
            dbHelper.AddParameter("PGroupId", queryParams["groupid"].ToString() == "" ? -1 : queryParams["groupid"]);
            dbHelper.AddParameter("PtypeID", queryParams["ptypeid"].ToString());
            dbHelper.AddParameter("KtypeID", queryParams["ktypeid"].ToString());
            dbHelper.AddParameter("BranchId", queryParams["ctypeid"].ToString());
            dbHelper.AddParameter("cMode", "zl");
            DataTable dt = dbHelper.ExecuteProcedure("FZComGoodsStock");
            // Showzero is cast directly, so the parameter must hold a boolean.
            if ((bool)queryParams["Showzero"])
            {
                return dt;
            }
            else
            {
                DataView dv = dt.DefaultView;
                // The filter keeps negative quantities: a row with Qty -3 stays and only Qty 0
                // rows go. ToTable copies the kept rows into a new table.
                dv.RowFilter = "Qty <> 0";
                return dv.ToTable();
            }
        }
    }
    /// <summary>
    /// 查询功能表
    /// </summary>
    public class QryComGoodsStockDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["AssisttypeList"] = AppUtils.GetAssisttype();
            Context["title"] = "库存商品明细查询--明细";
            Context["obj"] = PageParams;
            // The group and product filters exclude each other: a non-empty groupid disables the
            // product picker, and a non-empty ptypeid disables the group picker.
            Context["PtypeEnabled"] = PageParams["groupid"].ToString() == "" ? true : false;
            Context["PgroupEnabled"] = PageParams["ptypeid"].ToString() == "" ? true : false;
            Context["QryComGoodsStockDetailDataSource"] = new QryComGoodsStockDetailDataSource(this.PageParams);
        }
    }
}
