/*
 * Prepares defaults for a cash and bank query page. The bill type codes and matching names it
 * offers depend on SysData.FxOrNet, the start date comes from AppUtils.CheckMonthProcDate and the
 * end date is the current date. All of it goes to the client as one object in Context["obj"].
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class QueryCashBankConditionInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            HashObject obj = new HashObject();

            #region 单据类型
            //判断系统是分销还是分销联网
            if (!SysData.FxOrNet)
            {                               
                // Codes and names are parallel comma lists in the same order, with 19 entries here
                // and 25 in the other branch, which adds six codes. An edit to one list needs the
                // matching edit to the other.
                obj["billType"] ="305,34,11,6,45,66,4,145,141,36,93,84,85,5,150,148,77,158,159";
                obj["billTypeName"] = "零售单,采购入库单,销售出库单,采购退货单,销售退货单,付款单,收款单,受托代销结算单,委托代销结算单,费用单,其他收入单,固定资产购买,固定资产变卖,待摊费用发生,获利执行单,返利执行单,转款单,现金费用单,会计凭证";
            }
            else
            {
                obj["billType"] = "305,34,11,6,45,161,160,66,4,145,141,36,93,84,85,5,150,148,77,158,159,178,179,181,182";
                obj["billTypeName"] = "零售单,采购入库单,销售出库单,采购退货单,销售退货单,采购换货单,销售换货单,付款单,收款单,受托代销结算单,委托代销结算单,费用单,其他收入单,固定资产购买,固定资产变卖,待摊费用发生,获利执行单,返利执行单,转款单,现金费用单,会计凭证,快修单,洗车结算单,会员储值充值单,洗车次数充值单"; //其中161：采购换货单，160：销售换货单
            }

            #endregion

            obj["startDate"] = AppUtils.CheckMonthProcDate();

            #region 结算日期

            obj["endDate"] = AppUtils.GetCruDate();

            #endregion
            // The flag goes to the client as the string "1" or "0", not as a bool.
            obj["fxOrNet"] = SysData.FxOrNet ? "1" : "0";
            Context["obj"] = obj;
        }
    }
}
