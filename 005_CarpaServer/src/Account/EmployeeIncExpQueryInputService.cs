/*
 * Fills the employee income and expense query form with a default date range running from the
 * month's first day to today.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;


namespace CarpaServer.Account
{
    [NeedLogin]
	public class EmployeeIncExpQueryInputService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
            Context["startdate"] = SysData.MothFirstDay;
            Context["enddate"] = AppUtils.GetCruDate();
		}
	}
}
