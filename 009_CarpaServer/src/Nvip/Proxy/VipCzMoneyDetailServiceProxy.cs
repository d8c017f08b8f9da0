/*
 * Adds no methods and only passes a fixed service path to PageServiceProxy.
 */
namespace CarpaServer.Nvip.Proxy {

	public class VipCzMoneyDetailServiceProxy : Carpa.Net.PageServiceProxy {

		public VipCzMoneyDetailServiceProxy() : base("CarpaServer/CarpaServer.Nvip.VipCzMoneyDetailService.ajax") {}
	}
}
