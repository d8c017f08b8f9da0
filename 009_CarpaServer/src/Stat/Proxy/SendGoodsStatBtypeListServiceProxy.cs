/*
 * Declares no operations of its own and only fixes the service path.
 */
namespace CarpaServer.Stat.Proxy {

	public class SendGoodsStatBtypeListServiceProxy : Carpa.Net.PageServiceProxy {

		public SendGoodsStatBtypeListServiceProxy() : base("CarpaServer/CarpaServer.Stat.SendGoodsStatBtypeListService.ajax") {}
	}
}
