/*
 * Binds PageServiceProxy to the BTypeUnitInputService endpoint path and declares no calls of its
 * own.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Base;

namespace CarpaServer.Base.Proxy
{
	public class BTypeUnitInputServiceProxy : PageServiceProxy
	{
		public BTypeUnitInputServiceProxy()
			: base("CarpaServer/CarpaServer.Base.BTypeUnitInputService.ajax")
		{
		}

	}
}
