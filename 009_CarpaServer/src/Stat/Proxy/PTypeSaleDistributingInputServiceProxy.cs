/*
 * Declares a proxy with no methods; its constructor only fixes the service path.
 */
namespace CarpaServer.Stat.Proxy {
	using Carpa.Net;
	
	public class PTypeSaleDistributingInputServiceProxy : Carpa.Net.PageServiceProxy {
		
		public PTypeSaleDistributingInputServiceProxy() : 
				base("CarpaServer/CarpaServer.Stat.PTypeSaleDistributingInputService.ajax") {
		}
	}
}
