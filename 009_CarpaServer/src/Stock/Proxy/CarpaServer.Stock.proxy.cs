/*
 * Declares two stock service proxies, each bound by its base constructor to one .ajax endpoint
 * path. The transport-bill proxy inherits the goods-bill proxy and adds GetAtype in a callback
 * form and a returning form. The other proxy adds no members to PageServiceProxy.
 */
namespace CarpaServer.Stock.Proxy {
	using Carpa;
	using Carpa.Collections;
	using Carpa.Net;
	
	public class StockTransportBillServiceProxy : CarpaServer.Vch.Proxy.GoodsBillServiceProxy {
		public StockTransportBillServiceProxy() : base("CarpaServer/CarpaServer.Stock.StockTransportBillService.ajax") {
		} // end constructor
		public void GetAtype(IHashObject atype, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			// The key "atype" is the name the server receives with the call, so both overloads
			// must keep that string identical.
			base.Invoke<IHashObject>("GetAtype", new HashObject(new string[]{ "atype" }, new object[]{ atype }), onSuccess, null);
		} // end method GetAtype
		public IHashObject GetAtype(IHashObject atype) {
			return base.Invoke<IHashObject>("GetAtype", new HashObject(new string[]{ "atype" }, new object[]{ atype }));
		} // end method GetAtype
	} // end class StockTransportBillServiceProxy
	
	public class StockCqInputServiceProxy: PageServiceProxy {
		public StockCqInputServiceProxy(): base("CarpaServer/CarpaServer.Stock.StockCqInputService.ajax") {
		} // end constructor
	} // end class StockCqInputServiceProxy
} // end namespace CarpaServer.Stock.Proxy
