/*
 * Prepares the context for a logged-in user's virtual stock status line page. It stores a data
 * source built from the page parameters. It then asks an authority object, built for the current
 * user and the "stockStatus" key, whether each column key may be shown, and stores one visibility
 * flag per column. Last, it stores a detail-query flag.
 */
using CarpaServer.Service;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Web;

namespace CarpaServer.Stock
{
    [NeedLogin]
    public class VirtualStockStausLineService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["VirtualStockStausLineDataSource"] = new VirtualStockStausListDataSource(PageParams);
            OperatorBillAuthority obj = new OperatorBillAuthority(UserInfo.UserID, "stockStatus");
            Context["qtyVisible"] = obj.CanShow("qty");
            Context["fzslVisible"] = obj.CanShow("fzsl");
            Context["dwgxVisible"] = obj.CanShow("dwgx");
            Context["virtualqtyVisible"] = obj.CanShow("virtualqty");
            Context["jjVisible"] = obj.CanShow("jj");
            Context["jcVisible"] = obj.CanShow("jc");
            Context["sjczkcVisible"] = obj.CanShow("sjczkc");
            Context["rkqtyVisible"] = obj.CanShow("rkqty");
            Context["ckqtyVisible"] = obj.CanShow("ckqty");
            Context["kfhdqtyVisible"] = obj.CanShow("kfhdqty");
            Context["ycgdhqtyVisible"] = obj.CanShow("ycgdhqty");
            Context["yxsdhqtyVisible"] = obj.CanShow("yxsdhqty");
            Context["kxsdhqtyVisible"] = obj.CanShow("kxsdhqty");
            Context["priceVisible"] = obj.CanShow("price");
            Context["totalVisible"] = obj.CanShow("total");
            // Unlike the column flags above, this value comes from Limit rather than from the
            // per-user authority object.
            Context["IsVisibleDetail"] = Limit.LIMIT_VIRTUALSTOCKSTATUS_DETAIL_QUERY;
        }
    }
}
