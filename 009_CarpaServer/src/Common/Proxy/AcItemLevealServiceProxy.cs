/*
 * Binds PageServiceProxy to the AcItemLevealService endpoint path and declares no service calls of
 * its own.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Common;

namespace CarpaServer.Common.Proxy
{
	/// <summary>
	/// 会计科目级次服务
	/// </summary>
	public class AcItemLevealServiceProxy : PageServiceProxy
	{
		public AcItemLevealServiceProxy()
			: base("CarpaServer/CarpaServer.Common.AcItemLevealService.ajax")
		{
		}

	}
}
