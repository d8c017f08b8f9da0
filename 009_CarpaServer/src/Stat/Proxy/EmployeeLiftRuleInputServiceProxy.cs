/*
 * Only points the base proxy at its service path and adds no remote calls.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Stat.Proxy
{
	public class EmployeeLiftRuleInputServiceProxy : PageServiceProxy
	{
		public EmployeeLiftRuleInputServiceProxy()
			: base("CarpaServer/CarpaServer.Stat.EmployeeLiftRuleInputService.ajax")
		{
		}
	}
}
