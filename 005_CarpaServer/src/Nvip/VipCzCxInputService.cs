/*
 * Puts a default date range into the page context: the start comes from
 * AppUtils.CheckMonthProcDate and the end is the current date.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Nvip
{
    [NeedLogin]
    public class VipCzCxInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["startdate"] = AppUtils.CheckMonthProcDate();
            Context["enddate"] = AppUtils.GetCruDate();
        }
    }
}
