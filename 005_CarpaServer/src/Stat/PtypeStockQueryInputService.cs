/*
 * Prepares a stock query page. It sets a default range from the first day of the month to today,
 * picks the unit type key, and fixes the bill types to query.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Common;
using Galbenia.Web.Common;
using CarpaServer.Service;

namespace CarpaServer.Stat
{
    [NeedLogin]
    public class PtypeStockQueryInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            HashObject param = new HashObject();
            param["startDate"] = SysData.MothFirstDay;
            param["endDate"] = AppUtils.GetCruDate();

            Context["typeNameB"] = UserConfig.BtypeAll ? "rmbtype" : "rmjtype";
            // The codes and the names are matched by position, so 11 pairs with 销售出库单 and 160 with
            // 销售换货单; both lists must keep the same order.
            param["billType"] = "11,45,305,141,160";
            param["billTypeName"] = "销售出库单,销售退货单,零售单,委托代销结算单,销售换货单";

            Context["obj"] = param;
        }
    }
}
