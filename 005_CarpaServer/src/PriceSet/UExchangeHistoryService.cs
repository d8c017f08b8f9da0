/*
 * Initializes the history page with dates from AppUtils.CheckMonthProcDate to AppUtils.GetCruDate,
 * a UExchangeHistoryDataSource over the page parameters, and the digit settings from
 * AppUtils.GetDigits.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.PriceSet
{
    public class UExchangeHistoryService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["startdate"] = AppUtils.CheckMonthProcDate();
            Context["enddate"] = AppUtils.GetCruDate();

            
            
            Context["UExchangeHistoryDataSource"] = new UExchangeHistoryDataSource(PageParams);
            AppUtils.GetDigits(Context);


        }
    }
}
