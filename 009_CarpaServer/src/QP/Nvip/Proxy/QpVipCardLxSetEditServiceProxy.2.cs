/*
 * Reuses every call inherited from GridModelServiceProxy and only supplies a different service
 * path.
 */
namespace CarpaServer.QP.Nvip.Proxy {
	public class QpVipCardLxSetEditServiceProxy : CarpaServer.QP.Proxy.GridModelServiceProxy {
		
		public QpVipCardLxSetEditServiceProxy() : 
				base("CarpaServer/CarpaServer.QP.Nvip.QpVipCardLxSetEditService.ajax") {
		}
	}
}
