/*
 * Builds the input form's default object: a range from the month's first day to the current date,
 * and a bill type filter whose list depends on SysData.FxOrNet.
 */
using Galbenia.Web.Script;

namespace CarpaServer.QP.Stat
{
    [NeedLogin]
    public class EtypeSaleInputService : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            SetContext(base.PageParams);
        }

        private void SetContext(IHashObject PageParams)
        {

            IHashObject page = new HashObject();
            page["startdate"] = SysData.MothFirstDay;
            page["enddate"] = SysData.CruDate;
            bool tmp = SysData.FxOrNet;
            // billtype and billtypename are parallel comma lists matched by position. The FxOrNet
            // case appends code 160 and its name to both. fxOrNet records which case applied, as
            // "1" or "0".
            if (!tmp)
            {
                page["billtype"] = "11,45,305,141";
                page["billtypename"] = "销售出库单,销售退货单,零售单,委托代销结算单";
            }
            else
            {
                page["billtype"] = "11,45,305,141,160";
                page["billtypename"] = "销售出库单,销售退货单,零售单,委托代销结算单,销售换货单";
            }
            page["fxOrNet"] = tmp ? "1" : "0";

            base.Context["obj"] = page;
        }
    }
}
