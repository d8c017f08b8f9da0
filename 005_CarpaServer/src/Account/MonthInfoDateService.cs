/*
 * Sets up the history-record page with the configured current period, its title and a data source
 * listing monthproc by period.
 */
using Galbenia.Web.Script;
using System.Web.UI;
using Galbenia.Web.Ajax;

namespace CarpaServer.Account
{
	public class MonthInfoDateService : PageService
	{
        public override void Initialize()
        {
            base.Initialize();
            this.Context["fbtPeriod"] = AppUtils.CheckUserConfig("sysdata", "period", "1");
            this.Context["title"] = "历史记录表";
            this.Context["MonthInfoDateDataSource"] = new MonthInfoDateDataSource(PageParams);
        }
	}
}
