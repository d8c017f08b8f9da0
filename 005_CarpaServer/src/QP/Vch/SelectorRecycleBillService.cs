/*
 * Prepares a bill selector page by passing the billType page parameter into the context. It sets a
 * date range from AppUtils.CheckMonthProcDate up to the current date.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Common;
using System.Data;
using Galbenia.Web.Common;

namespace CarpaServer.QP.Vch
{
    [NeedLogin]
    public class SelectorRecycleBillService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            string billType = PageParams.GetValue<string>("billType");
            Context["billtype"] = billType;
            Context["startDate"] = AppUtils.CheckMonthProcDate();
            Context["endDate"] = AppUtils.GetCruDate();
        }
    }
}
