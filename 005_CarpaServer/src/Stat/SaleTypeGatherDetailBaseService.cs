/*
 * Sets up the gather-detail result page. It publishes the user's row count, a
 * QueryPTypeStatGatherDetailPagerSource built on the page parameters, column visibility flags and
 * the bill type list. Visibility follows the operator's "saleOrder" bill authority. The sale-side
 * columns also require inputType "B", and sharefee also requires SysData.Costing to be 0.
 */
namespace CarpaServer.Stat
{
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;
    using CarpaServer;
    using CarpaServer.Service;
    using System.Data;

    [NeedLogin]
    public class SaleTypeGatherDetailBaseService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["userDeRowCount"] = UserInfo.UserDeRowCount;
            string val = base.PageParams.GetValue<string>("inputType", "");
            // The pager source shares PageParams, so its constructor adds its chv arguments to
            // them.
            base.Context["saleStatGatherDetailSource"] = new QueryPTypeStatGatherDetailPagerSource(base.PageParams);
            OperatorBillAuthority authority = new OperatorBillAuthority(UserInfo.UserID, "saleOrder");
            base.Context["sum_qtyVisible"] = authority.CanShow("sum_qty");
            base.Context["priceVisible"] = authority.CanShow("price");
            // Example: with sum_total allowed but inputType "P", saletotalVisible is false while
            // sum_totalVisible is true.
            base.Context["saletotalVisible"] = authority.CanShow("sum_total") && (val == "B");
            base.Context["salediscounttotalVisible"] = authority.CanShow("sum_discounttotal") && (val == "B");
            base.Context["salepriceVisible"] = authority.CanShow("price") && (val == "B");
            base.Context["salediscountpriceVisible"] = authority.CanShow("discountprice") && (val == "B");
            base.Context["sum_totalVisible"] = authority.CanShow("sum_total");
            base.Context["sum_taxtotalVisible"] = authority.CanShow("sum_taxTotal");
            base.Context["taxgeVisible"] = authority.CanShow("taxge");
            base.Context["costpriceVisible"] = authority.CanShow("costprice");
            base.Context["sum_costTotalVisible"] = authority.CanShow("sum_costTotal");
            base.Context["sum_maoliVisible"] = authority.CanShow("maoli");
            base.Context["sum_maoliluVisible"] = authority.CanShow("maolilu");
            base.Context["pricetotalVisible"] = authority.CanShow("pricetotal");
            base.Context["advantagetotalVisible"] = authority.CanShow("advantagetotal");
            base.Context["sharefeeVisible"] = authority.CanShow("sharefee") && (SysData.Costing == 0);
            this.SetContext(base.PageParams);
        }

        private void SetContext(IHashObject PageParams)
        {
            // Publishes the bill type list under billTypes.
            base.Context["billTypes"] = AppUtils.GetBillTypeList();
        }
    }
}
