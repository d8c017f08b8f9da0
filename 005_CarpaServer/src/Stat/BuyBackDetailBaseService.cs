/*
 * Initializes the purchase-return detail report page. It turns the operator's buyOrder bill rights
 * into visibility flags, attaches a BuyBackDetailBase data source built from the page parameters,
 * and picks the report title.
 */
using System.Web;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using CarpaServer.Service;

namespace CarpaServer.Stat
{
    /// <summary>
    /// BuyBackDetailBase 的摘要说明
    /// </summary>
    [NeedLogin]
    public class BuyBackDetailBaseService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            OperatorBillAuthority BillAuthority = new OperatorBillAuthority(UserInfo.UserID, "buyOrder");
            Context["qtyVisible"] = BillAuthority.CanShow("sum_qty");
            Context["totalVisible"] = BillAuthority.CanShow("sum_total");
            Context["priceVisible"] = BillAuthority.CanShow("price");
            Context["taxgeVisible"] = BillAuthority.CanShow("taxge");
            Context["sum_taxtotalVisible"] = BillAuthority.CanShow("sum_taxtotal");
            Context["BuyBackDetailBaseDataSource"] = new BuyBackDetailBase(PageParams);
            // An inputType of P gives the goods title, and any other value gives the supplier
            // title.
            Context["ReportName"] = PageParams["inputType"].ToString() == "P" ? "商品采购退货统计明细表" : "供货商采购退货统计明细表";
           
        }
    }
}
