/*
 * Prepares the starting filter for a sale cost input page and publishes it in Context as "pds",
 * with a date range and bill type lists.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.QP.Repair
{
    [NeedLogin]
    public class RepairSaleCostFxInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            PageParams.CheckSetValue("notre", 0);
            string billTypeName = "销售出库单,销售退货单,零售单,委托代销结算单,销售换货单,快修单";
            string billType = "11,45,305,141,160,178";
            // Names and codes are parallel lists matched by position, so every append must add to
            // both in the same order: six entries by default and eight when the version check
            // passes.
            if (AppUtils.ListContains("4,5", AppUtils.QPVer))
            {
                billTypeName += ",维修单,救援单";
                billType += ",195,196";
            }

            IHashObject condition = new HashObject();
            condition["startdate"] = AppUtils.CheckMonthProcDate();
            condition["enddate"] = AppUtils.GetCruDate();
            condition["billTypeName"] = billTypeName;
            condition["billType"] = billType;

            Context["pds"] = condition;
        }
    }
}
