/*
 * A client proxy for EshopGoodsUploadService with one asynchronous call, DoUpdateService. It sends
 * typeids as a single string and passes the bool result to onSuccess.
 */
namespace CarpaServer.ShopExchange.Proxy {
	using Carpa.Net;
	using Carpa.Collections;
	using CarpaServer.Services;
	
	
	public class EshopGoodsUploadServiceProxy : PageServiceProxy {
		
		public EshopGoodsUploadServiceProxy() : 
				base("CarpaServer/CarpaServer.ShopExchange.EshopGoodsUploadService.ajax") {
		}
		
		public void DoUpdateService(string typeids, WebServiceSucceedEventHandler<bool> onSuccess) {
			this.Invoke<bool>("DoUpdateService", new HashObject(new string[] {"typeids"}, new object[] {typeids}), onSuccess, ((WebServiceFailedEventHandler)(null)));
		}
	}
}
