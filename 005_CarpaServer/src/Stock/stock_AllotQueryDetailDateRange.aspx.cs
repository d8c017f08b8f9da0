/*
 * Puts a default date range into the page context under pds, with startdate from
 * AppUtils.CheckMonthProcDate and enddate from AppUtils.GetCruDate.
 */
using System.Web;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Stock
{
    /// <summary>
    /// stock_AllotQueryDetailDateRange 的摘要说明
    /// </summary>
    [NeedLogin]
    public class AllotQueryDetailDateRangeService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            HashObject hs=new HashObject();
                hs["startdate"] =AppUtils.CheckMonthProcDate();
                hs["enddate"] = AppUtils.GetCruDate();
			Context["pds"] = hs;
        }
    }
}
