/*
 * Points a page proxy at the UPtypeBarCodeInfoService ajax endpoint and declares no calls.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
	public class UPtypeBarCodeInfoServiceProxy : PageServiceProxy
	{
		public UPtypeBarCodeInfoServiceProxy() : base("CarpaServer/CarpaServer.Base.UPtypeBarCodeInfoService.ajax"){}
	}
}
