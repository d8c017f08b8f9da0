/*
 * Proxy bound to a fixed service path, adding nothing to its base class.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Serial.Proxy{
	public class SerialDealInputServiceProxy:PageServiceProxy{
		public SerialDealInputServiceProxy():base("CarpaServer/CarpaServer.Serial.SerialDealInputService.ajax"){}
	}
}
