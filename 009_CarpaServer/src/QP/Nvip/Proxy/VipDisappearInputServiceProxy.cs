/*
 * A proxy with no methods that only passes its service path to the base class.
 */
namespace CarpaServer.QP.Nvip.Proxy {
	using Carpa.Net;
	
	public class VipDisappearInputServiceProxy : Carpa.Net.PageServiceProxy {
		
		public VipDisappearInputServiceProxy() : 
				base("CarpaServer/CarpaServer.QP.Nvip.VipDisappearInputService.ajax") {
		}
	}
}
