/*
 * Initialize supplies the current date from AppUtils as the page's default end date.
 */
using Galbenia.Web.Ajax;
namespace CarpaServer.Service
{
    public class DelayWarnSetService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["endDate"] = AppUtils.GetCruDate();
        }
    }
}
