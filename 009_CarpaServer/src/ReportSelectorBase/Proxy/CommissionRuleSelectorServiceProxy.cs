/*
 * Binds a page service proxy to the CommissionRuleSelectorService ajax path and declares no remote
 * calls.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.ReportSelectorBase.Proxy
{
	public class CommissionRuleSelectorServiceProxy : Carpa.Net.PageServiceProxy
	{
		public CommissionRuleSelectorServiceProxy() : base("CarpaServer/CarpaServer.ReportSelectorBase.CommissionRuleSelectorService.ajax")
		{
		}
	}
}
