/*
 * Passes the user's alarm permission flags to the alarm page as Context keys h0 to h7, plus two
 * visibility flags derived from edition, costing and product name.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer
{
    [NeedLogin]
    public class AlarmService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["h0"] = Limit.LIMIT_OUTDATE_GATHERING;
            Context["h1"] = Limit.LIMIT_OUTDATE_PAYHERING;
            Context["h2"] = Limit.LIMIT_QP_STOCKALERM_UP;
            Context["h3"] = Limit.LIMIT_QP_STOCKALERM_DOWN;
            Context["h4"] = Limit.LIMIT_SALE_ORDER_ALERM;
            Context["h5"] = Limit.LIMIT_BUY_ORDER_ALERM;
            Context["h6"] = Limit.LIMIT_GOODSVALIDDATE_QUERY;
            Context["h7"] = Limit.LIMIT_NEAR_VALIDDATE_QUERY;
            string edt = AppUtils.GetEdition();
            int costing = SysData.Costing;
            // This is true only for edition 6, 2, 5 or 8 with costing 3 on product V3 or A8; for
            // example, edition "5" with costing 1 gives false.
            Context["h7Visible"] = ((edt == "6" || edt == "2" || edt == "5" || edt == "8") && costing == 3 && (AppUtils.productName == "V3" || AppUtils.productName == "A8"));
            Context["showV3"] = (AppUtils.productName == "V3" || AppUtils.productName == "A8");
        }
    }
}
