/*
 * Prepares a login-only page whose date filters default to the range from SysData.MothFirstDay up
 * to the current date from AppUtils.GetCruDate.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer.Common;
using CarpaServer.Vch;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Stat
{
    [NeedLogin]
    public class StockPtypeAnsiInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["startdate"] = SysData.MothFirstDay;
            Context["enddate"] = AppUtils.GetCruDate();
        }
    }
}
