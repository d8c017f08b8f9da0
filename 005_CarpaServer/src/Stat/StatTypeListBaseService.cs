/*
 * Prepares the sales statistics list page. It puts the user's default row count and a
 * QueryPTypeStatListPagerSource built on the page parameters into Context. It then adds one
 * visibility flag per column, read from the operator's rights on the saleOrder bill, for the page
 * to show or hide columns.
 */
using CarpaServer.Service;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;

using Galbenia.XiWa;
namespace CarpaServer.Stat
{
    [NeedLogin]
    public class StatTypeListBaseService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["userDeRowCount"] = UserInfo.UserDeRowCount;
            Context["saleStatSource"] = new QueryPTypeStatListPagerSource(PageParams);
            OperatorBillAuthority aops = new OperatorBillAuthority(UserInfo.UserID, "saleOrder");
            Context["sum_qtyVisible"] = aops.CanShow("sum_qty");
            Context["priceVisible"] = aops.CanShow("price");
            Context["sum_discounttotalVisible"] = aops.CanShow("sum_discounttotal");
            Context["sum_totalVisible"] = aops.CanShow("sum_total");
            Context["sum_taxTotalVisible"] = aops.CanShow("sum_taxTotal");
            Context["taxgeVisible"] = aops.CanShow("taxge");
            Context["costpriceVisible"] = aops.CanShow("costprice");
            Context["sum_costTotalVisible"] = aops.CanShow("sum_costTotal");
            Context["pricetotalVisible"] = aops.CanShow("pricetotal");
            Context["advantagetotalVisible"] = aops.CanShow("advantagetotal");
            Context["preferencemoneyVisible"] = aops.CanShow("preferencemoney");
            Context["zeropriceqtyVisible"] = aops.CanShow("zeropriceqty");
            Context["qty_qzVisible"] = aops.CanShow("qty_qz");
            Context["total_qzVisible"] = aops.CanShow("total_qz");
            Context["maoli_qzVisible"] = aops.CanShow("maoli_qz");
            Context["pjlirunVisible"] = aops.CanShow("pjlirun");
            // The sum_maoli and sum_maolilu flags are keyed to rights named maoli and maolilu, not
            // to the column names.
            Context["sum_maoliVisible"] = aops.CanShow("maoli");
            Context["sum_maoliluVisible"] = aops.CanShow("maolilu");
            // The shared fee column needs both the right and a SysData.Costing of 0.
            Context["sharefeeVisible"] = aops.CanShow("sharefee") && SysData.Costing == 0;
        }
    }
}
