/*
 * Inherits all its operations from GoodsBillServiceProxy and only gives that base its own service
 * path.
 */
namespace CarpaServer.Service.Proxy {
	using CarpaServer.Vch.Proxy;

	public class NoInKindInBillServiceProxy : GoodsBillServiceProxy {

		public NoInKindInBillServiceProxy() : base("CarpaServer/CarpaServer.Service.NoInKindInBillService.ajax") {}
	}
}
