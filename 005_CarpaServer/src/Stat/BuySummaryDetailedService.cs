/*
 * Sets up the buy-summary detail page. It puts a pager source built from the page parameters into
 * the page context. It then stores one boolean visibility flag per money, quantity and tax column.
 * Each flag comes from the current user's buyOrder bill authority, and the two wholesale totals
 * also depend on the chkPf request value.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Service;


namespace CarpaServer.Stat
{
    [NeedLogin]
    public class BuySummaryDetailedService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // The pager source gets the same PageParams object that the flags below read.
            this.Context["buysummarydetailedlist"] = new BuySummmaryDetailedPagerSource(this.PageParams);
            string inputType = this.PageParams.GetValue<string>("inputType","");
            //-----按照请求参数和用户权限以及业务类型判断隐藏显示；
            OperatorBillAuthority auth = new OperatorBillAuthority(UserInfo.UserID, "buyOrder");
            
            //选中批发价显示批发价总额和节省金额
            Context["pricetotalVisible"] = (this.PageParams.GetValue<string>("chkPf")=="1"||this.PageParams.GetValue<string>("chkPf").ToLower()=="true")&& auth.CanShow("pricetotal");
            // The advantage total uses the same test as the price total above. chkPf must be "1"
            // or, in any letter case, "true", and the authority must also allow the column.
            Context["advantagetotalVisible"] = (this.PageParams.GetValue<string>("chkPf") == "1" || this.PageParams.GetValue<string>("chkPf").ToLower() == "true") && auth.CanShow("advantagetotal");
           
            // The remaining flags depend only on the authority, whatever the request parameters
            // hold.
            Context["sum_qtyVisible"]=auth.CanShow("sum_qty");//  数量
            Context["priceVisible"]=auth.CanShow("price");//单价
            Context["sum_totalVisible"]=auth.CanShow("sum_total");//  合计
            Context["sum_taxtotalVisible"]=auth.CanShow("sum_taxtotal");//  价税合计
            Context["taxgeVisible"] = auth.CanShow("taxge");//  税额
             
        }
    }

}
