/*
 * A client proxy for AdvancedPriceSetService with one asynchronous Save call. It sends the data
 * hash and, through the non-generic success handler, returns no typed result.
 */
namespace CarpaServer.PriceProtect.Proxy {
	using Carpa.Net;
	using Carpa.Collections;
	using CarpaServer.Services;
	
	
	public class AdvancedPriceSetServiceProxy : PageServiceProxy {
		
		public AdvancedPriceSetServiceProxy() : 
				base("CarpaServer/CarpaServer.PriceProtect.AdvancedPriceSetService.ajax") {
		}
				
		public void Save(IHashObject data, WebServiceSucceedEventHandler onSuccess) {
			this.Invoke("Save", new HashObject(new string[] {"data"}, new object[] {data}), onSuccess, ((WebServiceFailedEventHandler)(null)));
		}

	}
}
