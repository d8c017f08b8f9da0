/*
 * Client proxy for the WxStockStatusListService endpoint; getLoadedData sends an empty argument
 * object and uses the untyped callback.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Repair.Proxy {
	public class WxStockStatusListServiceProxy : PageServiceProxy {
		public WxStockStatusListServiceProxy() : base("CarpaServer/CarpaServer.Repair.WxStockStatusListService.ajax") { }
		public void getLoadedData(WebServiceSucceedEventHandler onSuccess) {
			this.Invoke("getLoadedData", new HashObject(), onSuccess);
		}
	}
}
