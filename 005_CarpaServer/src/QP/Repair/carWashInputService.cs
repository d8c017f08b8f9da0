namespace CarpaServer.QP.Repair
{
	using Carpa.Collections.Generic;
	using Galbenia.Web.Ajax;
	using Galbenia.Web.Script;
	using Galbenia.XiWa.Script;

	using CarpaServer.Web.Script;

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
