/*
 * Declares no operations of its own and only fixes the service path.
 */
namespace CarpaServer.Logistics.Proxy {

	public class loadedGoodsKPI_TreeServiceProxy : Carpa.Net.PageServiceProxy {

		public loadedGoodsKPI_TreeServiceProxy() : base("CarpaServer/CarpaServer.Logistics.loadedGoodsKPI_TreeService.ajax") {}
	}
}
