/*
 * Prepares the stat type detail page. It adjusts parid and billType in the page parameters, builds
 * a QueryPTypeStatDetailPagerSource on them, and then sets column visibility flags. The parameter
 * edits must happen before the pager source is created, because that source shares PageParams and
 * builds its arguments from them. ShowBillType "0" shows every column; otherwise the operator's
 * "saleOrder" authority decides each one.
 */
namespace CarpaServer.Stat
{
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;
    using CarpaServer;
    using CarpaServer.Service;
    using System;
    using System.Data;

    [NeedLogin]
    public class StatTypeDetailBaseService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // parid "99999" is cleared to empty only when inputType is "A".
            if ((base.PageParams.GetValue<string>("parid") == "99999") && (base.PageParams.GetValue<string>("inputType") == "A"))
            {
                base.PageParams["parid"] = "";
            }
            string val = base.PageParams.GetValue<string>("billType", string.Empty);
            // nbillType keeps the full list before the "K" adjustment below changes billType.
            base.PageParams["nbillType"] = val;
            // This applies when inputType is "K" (absent counts as "P") and parid is not "10000".
            // Every ",141" is removed; for example, "34,141,6" becomes "34,6". A leading "141" has
            // no comma before it and stays.
            if (base.PageParams.GetValue<string>("inputType", "P") == "K")
            {
                if ((base.PageParams.GetValue<string>("parid", string.Empty) != "10000") && (val.IndexOf("141") != -1))
                {
                    base.PageParams["billType"] = val.Replace(",141", "");
                }
            }
            base.Context["userDeRowCount"] = UserInfo.UserDeRowCount;
            base.Context["saleStatDetailSource"] = new QueryPTypeStatDetailPagerSource(base.PageParams);
            if (base.PageParams.GetValue<string>("ShowBillType") == "0")
            {
                object obj2;
                // The chained assignment sets all eleven flags to true; sharefee still depends on
                // SysData.Costing being 0.
                base.Context["sum_qtyVisible"] = base.Context["priceVisible"] = base.Context["sum_totalVisible"] = base.Context["sum_taxTotalVisible"] = base.Context["taxgeVisible"] = base.Context["costpriceVisible"] = base.Context["sum_costTotalVisible"] = base.Context["pricetotalVisible"] = base.Context["advantagetotalVisible"] = base.Context["sum_maoliVisible"] = base.Context["sum_maoliluVisible"] = obj2 = true;
                base.Context["sharefeeVisible"] = SysData.Costing == 0;
            }
            else
            {
                OperatorBillAuthority authority = new OperatorBillAuthority(UserInfo.UserID, "saleOrder");
                base.Context["sum_qtyVisible"] = authority.CanShow("sum_qty");
                base.Context["priceVisible"] = authority.CanShow("price");
                base.Context["sum_totalVisible"] = authority.CanShow("sum_total");
                base.Context["sum_taxTotalVisible"] = authority.CanShow("sum_taxTotal");
                base.Context["taxgeVisible"] = authority.CanShow("taxge");
                base.Context["costpriceVisible"] = authority.CanShow("costprice");
                base.Context["sum_costTotalVisible"] = authority.CanShow("sum_costTotal");
                base.Context["pricetotalVisible"] = authority.CanShow("pricetotal");
                base.Context["advantagetotalVisible"] = authority.CanShow("advantagetotal");
                base.Context["sum_maoliVisible"] = authority.CanShow("maoli");
                base.Context["sum_maoliluVisible"] = authority.CanShow("maolilu");
                base.Context["sharefeeVisible"] = authority.CanShow("sharefee") && (SysData.Costing == 0);
            }
            // showstype is true unless productName equals "V3", ignoring case.
            base.Context["showstype"] = AppUtils.productName.ToLower() != "V3".ToLower();
        }
    }
}
