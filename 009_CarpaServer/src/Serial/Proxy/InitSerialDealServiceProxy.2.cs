/*
 * Binds the page service base to the serial init service's ajax path and adds no remote calls.
 */
namespace CarpaServer.Serial.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;
	
	public class InitSerialDealServiceProxy : Carpa.Net.PageServiceProxy
	{
		public InitSerialDealServiceProxy() : 
				base("CarpaServer/CarpaServer.Serial.InitSerialDealService.ajax")
		{
		}
	}
}
