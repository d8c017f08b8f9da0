/*
 * Binds PageServiceProxy to the PosFilterRangeService endpoint path and declares no service calls
 * of its own.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Common;

namespace CarpaServer.Common.Proxy
{
	public class PosFilterRangeServiceProxy : PageServiceProxy
	{
		public PosFilterRangeServiceProxy()
			: base("CarpaServer/CarpaServer.Common.PosFilterRangeService.ajax")
		{
		}

	}
}
