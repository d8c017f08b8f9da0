/*
 * Prepares the cash and bank daily query page by putting a default filter object and an A8 product
 * flag into Context.
 */
using System;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Base
{
    public class CashBankDayQueryService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            HashObject obj = new HashObject();
            // The code list and the name list below hold 30 entries each in the same order, so the
            // Nth name labels the Nth code.
            obj["billtype"] = "305,34,11,6,45,161,160,66,4,145,141,36,93,84,85,5,150,148,149,151,77,158,159,167,168,170,172,181,189,190";
            obj["billtypename"] = "零售单,采购入库单,销售出库单,采购退货单,销售退货单,采购换货单,销售换货单,付款单,收款单,受托代销结算单,委托代销结算单,费用单,其他收入单,固定资产购买,固定资产变卖,待摊费用发生,获利执行单,返利执行单,价保执行单,获得价保,转款单,现金费用单,会计凭证,维修取件单,整机更换单,送修返回单,上门维修单,会员储值充值单,预收款单,预付款单";
            // Start and end both take the current date, so the page opens on a one-day range.
            obj["startDate"] = AppUtils.GetCruDate();
            obj["endDate"] = AppUtils.GetCruDate();

            Context["obj"] = obj;

            // True only when productName equals A8.
            Context["isstype"] = AppUtils.productName.Equals("A8") ? true : false;
         
        }
    }
}
