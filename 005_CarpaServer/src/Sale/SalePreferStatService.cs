/*
 * Configures a query page for sales preference statistics run through Web_QuerySalePreferStat,
 * totalling the money columns. It also publishes whether the operator's saleReport authority
 * allows showing qty, fzsl, price, total and taxtotal.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer.Service;
using CarpaServer.Base;
using Galbenia.XiWa.Script;

namespace CarpaServer.Sale
{
    [NeedLogin]
    public class SalePreferStatService : XWDbQueryPageService
    {
        public override void Initialize()
        {
            base.Initialize();
            PagerDataSourceName = "SalePreferStatDataSource";
            ProcedureName = "Web_QuerySalePreferStat";
            SummaryFields = "totalmoney, preferencemoney,preferencedmoney";
            QueryParams["OperatorId"] = UserInfo.UserID;
            // Each visibility flag is a separate CanShow check on this one authority object.
            OperatorBillAuthority authority = new OperatorBillAuthority(UserInfo.UserID,"saleReport");
            Context["qtyVisible"] = authority.CanShow("qty");
            Context["fzslVisible"] = authority.CanShow("fzsl");
            Context["priceVisible"] = authority.CanShow("price");
            Context["totalVisible"] = authority.CanShow("total");
            Context["taxtotalVisible"] = authority.CanShow("taxtotal");
        }
    }
}
