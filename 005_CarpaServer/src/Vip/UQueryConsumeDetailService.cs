/*
 * Sets up the member consumption detail page: startdate and enddate come from the AppUtils date
 * helpers, a query data source is bound to the page parameters, and the password-text and print
 * flags are turned on.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Vip
{
    public class UQueryConsumeDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["startdate"] =  AppUtils.CheckMonthProcDate();
            Context["enddate"] = AppUtils.GetCruDate();
            Context["UQueryConsumeDetailDataSource"] = new UQueryConsumeDetailDataSource(PageParams);
            Context["passWordText"] = true;
            Context["enablePrint"] = true;
        }
    }
}
