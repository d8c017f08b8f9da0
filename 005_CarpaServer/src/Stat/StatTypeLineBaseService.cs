/*
 * Drives the single-product sales statistics page. It places the QueryPTypeStatLinePagerSource in
 * the context. It then asks OperatorBillAuthority, for the current user under "saleOrder", whether
 * each column may be shown, and stores one visibility flag per column for the page.
 */
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Service;

namespace CarpaServer.Stat {
    /// <summary>
    ///3.6.1.27	单一商品销售统计
    /// </summary>
	[NeedLogin]
	public class StatTypeLineBaseService : PageService {
		public override void Initialize() {
			base.Initialize();
			base.Context["saleStatLineSource"] = new QueryPTypeStatLinePagerSource(base.PageParams);

			// One authority object answers every CanShow check below for this user and bill kind.
			OperatorBillAuthority curOperator = new OperatorBillAuthority(UserInfo.UserID, "saleOrder");
			Context["sum_qtyVisible"] = curOperator.CanShow("sum_qty");
			Context["priceVisible"] = curOperator.CanShow("price");
			Context["sum_discounttotalVisible"] = curOperator.CanShow("sum_discounttotal");
			Context["sum_totalVisible"] = curOperator.CanShow("sum_total");
			Context["sum_taxTotalVisible"] = curOperator.CanShow("sum_taxTotal");
			Context["taxgeVisible"] = curOperator.CanShow("taxge");
			Context["costpriceVisible"] = curOperator.CanShow("costprice");
			Context["sum_costTotalVisible"] = curOperator.CanShow("sum_costTotal");
			Context["pricetotalVisible"] = curOperator.CanShow("pricetotal");
			Context["advantagetotalVisible"] = curOperator.CanShow("advantagetotal");
			Context["preferencemoneyVisible"] = curOperator.CanShow("preferencemoney");
			Context["zeropriceqtyVisible"] = curOperator.CanShow("zeropriceqty");
			Context["qty_qzVisible"] = curOperator.CanShow("qty_qz");
            Context["total_qzVisible"] = curOperator.CanShow("total_qz");
            Context["maoli_qzVisible"] = curOperator.CanShow("maoli_qz");
            Context["pjlirunVisible"] = curOperator.CanShow("pjlirun");
            // The profit flags are looked up under the keys "maoli" and "maolilu", not under the
            // sum_ column names.
            Context["sum_maoliVisible"] = curOperator.CanShow("maoli");
            Context["sum_maoliluVisible"] = curOperator.CanShow("maolilu");
            // Share fee is shown only when the user may see it and SysData.Costing is 0.
            Context["sharefeeVisible"] = curOperator.CanShow("sharefee") && SysData.Costing==0;
		}
	}
}
