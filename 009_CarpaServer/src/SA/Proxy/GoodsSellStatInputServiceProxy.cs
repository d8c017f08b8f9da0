/*
 * Declares no operations and only fixes the service path.
 */
namespace CarpaServer.SA.Proxy {

	public class GoodsSellStatInputServiceProxy : Carpa.Net.PageServiceProxy {

		public GoodsSellStatInputServiceProxy() : base("CarpaServer/CarpaServer.SA.GoodsSellStatInputService.ajax") {}
	}
}
