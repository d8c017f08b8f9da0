/*
 * Drives a multi-warehouse stock status page. Initialize sets the detail-query permission, builds
 * a paged data source from the page parameters and turns per-column operator rights for
 * "stockStatus" into visibility flags. The data source forces sort and zero-quantity settings when
 * created, then on each query adds the operator and product ids before calling
 * Gp_QueryMultiStockLine. AddSummaryItems names the columns the grid totals.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer.Repair;
using CarpaServer.Service;
using System;
using System.Data;
using System.Windows.Forms;
using Galbenia.XiWa.Script;
namespace CarpaServer.Stock
{
    [NeedLogin]
    public class MultiStockStatusLineService : PageService
    {
        override public void Initialize()
        {
            base.Initialize();

            Context["IsVisibleDetail"] = Limit.LIMIT_MUTI_GOODS_SEAL_DETAIL_QUERY;
            Context["MultiStockStatusLineDataSource"] = new MultiStockStatusLineDataSource(PageParams);
            // Rights are looked up per operator under the "stockStatus" key; each CanShow call
            // below decides whether the matching quantity, price or total column is shown.
            OperatorBillAuthority operatorbillauthority = new OperatorBillAuthority(UserInfo.UserID, "stockStatus");
            Context["qtyVisible"] = operatorbillauthority.CanShow("qty");
            Context["fzslVisible"] = operatorbillauthority.CanShow("fzsl");
            Context["dwgxVisible"] = operatorbillauthority.CanShow("dwgx");
            Context["virtualqtyVisible"] = operatorbillauthority.CanShow("virtualqty");
            Context["jjVisible"] = operatorbillauthority.CanShow("jj");
            Context["jcVisible"] = operatorbillauthority.CanShow("jc");
            Context["sjczkcVisible"] = operatorbillauthority.CanShow("sjczkc");
            Context["rkqtyVisible"] = operatorbillauthority.CanShow("rkqty");
            Context["ckqtyVisible"] = operatorbillauthority.CanShow("ckqty");
            Context["kfhdqtyVisible"] = operatorbillauthority.CanShow("kfhdqty");
            Context["ycgdhqtyVisible"] = operatorbillauthority.CanShow("ycgdhqty");
            Context["yxsdhqtyVisible"] = operatorbillauthority.CanShow("yxsdhqty");
            Context["priceVisible"] = operatorbillauthority.CanShow("price");
            Context["totalVisible"] = operatorbillauthority.CanShow("total");
        }
    }

    [Serializable]
    public class MultiStockStatusLineDataSource : XWDbPagerDataSource
    {
        public MultiStockStatusLineDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            // These values replace whatever the page sent, so results are always sorted ascending
            // by a.usercode and rows with zero quantity are included.
            queryParams["sorttype"] = "asc";
            queryParams["sortfield"] = "a.usercode";
            queryParams["showzeroqty"] = "1";
            // Stored as a string so the procedure receives text even if the page sent another
            // type.
            queryParams["ktypename"] = pageParams["ktypename"].ToString();
            // Sets stypeid from the logged-in user's StypeID through CheckSetValue.
            queryParams.CheckSetValue("stypeid", UserInfo.StypeID);
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // Set on every query, right before the call, so the operator and product id are
            // current even when paging reuses this source.
            queryParams["OperatorID"] = UserInfo.UserID;
            // The procedure expects PTypeID, so the page's typeid is copied under that name.
            queryParams["PTypeID"] = queryParams["typeid"];
            return AppUtilsFunction.ExecuteProcedure("Gp_QueryMultiStockLine", queryParams);
        }
        /// <summary>
        /// Quantity, borrowed, lent, sjcz quantity and total columns get summary totals.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("borrowqty");
            items.Add("lendqty");
            items.Add("sjczqty");
            items.Add("total");
        }
    }
}
