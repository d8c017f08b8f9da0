/*
 * Declares no operations and only fixes the service path.
 */
namespace CarpaServer.SA.Proxy {

	public class SAPtypeBuyStatServiceProxy : Carpa.Net.PageServiceProxy {

		public SAPtypeBuyStatServiceProxy() : base("CarpaServer/CarpaServer.SA.SAPtypeBuyStatService.ajax") {}
	}
}
