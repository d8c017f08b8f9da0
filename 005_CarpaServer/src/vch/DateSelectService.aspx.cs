/*
 * Date-range page service whose Initialize fills Context with a start date from
 * AppUtils.CheckMonthProcDate and today's local date as the end date.
 */
using CarpaServer.SysUtils;

namespace CarpaServer.vch
{
    public class DateSelectService : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["startDate"] = AppUtils.CheckMonthProcDate() ;
            Context["endDate"] = System.DateTime.Now.ToString("yyyy-MM-dd");
        }
    }
}
