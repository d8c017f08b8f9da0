/*
 * Binds PageServiceProxy to the SetNewAcPeriodService endpoint path and declares no calls of its
 * own.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.AC;

namespace CarpaServer.AC.Proxy
{
	/// <summary>
	/// 会计期间选择服务
	/// </summary>
	public class SetNewAcPeriodServiceProxy : PageServiceProxy
	{
		public SetNewAcPeriodServiceProxy()
			: base("CarpaServer/CarpaServer.AC.SetNewAcPeriodService.ajax")
		{
		}

	}
}
