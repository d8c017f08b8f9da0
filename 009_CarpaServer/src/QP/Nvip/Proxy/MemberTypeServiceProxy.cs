/*
 * Binds the grid-model calls it inherits to this class's own service path.
 */
namespace CarpaServer.QP.Nvip.Proxy {
	public class MemberTypeServiceProxy : CarpaServer.QP.Proxy.GridModelServiceProxy {
		
		public MemberTypeServiceProxy() : 
				base("CarpaServer/CarpaServer.QP.Nvip.MemberTypeService.ajax") {
		}
	}
}
