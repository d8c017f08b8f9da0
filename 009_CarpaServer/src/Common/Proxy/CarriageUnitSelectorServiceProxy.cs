/*
 * Binds a page service proxy to the CarriageUnitSelectorService ajax path and declares no remote
 * calls.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
	public class CarriageUnitSelectorServiceProxy : Carpa.Net.PageServiceProxy
	{
		public CarriageUnitSelectorServiceProxy() : base("CarpaServer/CarpaServer.Common.CarriageUnitSelectorService.ajax")
		{
		}
	}
}
