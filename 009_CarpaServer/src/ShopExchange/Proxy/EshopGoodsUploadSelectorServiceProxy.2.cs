/*
 * Adds no methods and only passes a fixed service path to PageServiceProxy.
 */
namespace CarpaServer.ShopExchange.Proxy {

	public class EshopGoodsUploadSelectorServiceProxy : Carpa.Net.PageServiceProxy {

		public EshopGoodsUploadSelectorServiceProxy() : base("CarpaServer/CarpaServer.ShopExchange.EshopGoodsUploadSelectorService.ajax") {}
	}
}
