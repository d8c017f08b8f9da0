/*
 * Prepares default query conditions for a department purchase statistics page. These are four
 * purchase bill types with their names, a date range from the first day of the month to the
 * current date, the purchase-type unit set, and the name of the unit selector to use.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class DepartCgTJConditionInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            HashObject obj = new HashObject();
            // Codes and names are comma lists in the same order, so the nth code matches the nth
            // name.
            obj["billType"] = "34,6,161,145";
            obj["billTypeName"] = "采购入库单,采购退货单,采购换货单,受托代销结算单";
            obj["startDate"] = SysData.MothFirstDay;
            obj["endDate"] = AppUtils.GetCruDate();
            obj["bTypeLx"] = AppUtils.GetBtypeAll("cg");//采购类往来单位集合

            Context["obj"] = obj;

            string btypeName = "rmbtype";
            // Users without access to all units get the rmgtype selector instead of rmbtype.
            if (!UserConfig.BtypeAll)
            {
                btypeName = "rmgtype";
            }

            Context["btypeName"] = btypeName;
        }
    }
}
