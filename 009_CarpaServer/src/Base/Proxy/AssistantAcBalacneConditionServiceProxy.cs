/*
 * Binds PageServiceProxy to the AssistantAcBalacneConditionService endpoint path and declares no
 * calls of its own.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Base;

namespace CarpaServer.Base.Proxy
{
	public class AssistantAcBalacneConditionServiceProxy : PageServiceProxy
	{
		public AssistantAcBalacneConditionServiceProxy()
			: base("CarpaServer/CarpaServer.Base.AssistantAcBalacneConditionService.ajax")
		{
		}

	}
}
