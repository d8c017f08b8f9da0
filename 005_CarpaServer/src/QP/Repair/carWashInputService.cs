/*
 * Car wash input page: puts a start date from the month-processing check and the current date into
 * Context.
 */
namespace CarpaServer.QP.Repair
{
	using Galbenia.Web.Ajax;
	using Galbenia.Web.Script;
	using Galbenia.XiWa.Script;


	[NeedLogin]
	public class carWashInputService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
			Context["startDate"] = AppUtils.CheckMonthProcDate();
			Context["endDate"] = AppUtils.GetCruDate();
		}
	}
}
