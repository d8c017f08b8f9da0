/*
 * Login-protected filter page that seeds a default date range in Context as pds, taking the start
 * from AppUtils.CheckMonthProcDate and the end from AppUtils.GetCruDate.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.PriceProtect
{
    /// <summary>
    /// RemotePriceFilterService 的摘要说明
    /// </summary>
    [NeedLogin]
    public class RemotePriceFilterService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            IHashObject pds = new HashObject();
            pds["startdate"] = AppUtils.CheckMonthProcDate();
            pds["enddate"] = AppUtils.GetCruDate();
            Context["pds"] = pds;
        }
    }
}
