/*
 * A client proxy for the StockStatusInputService ajax path. It exposes one server call,
 * CheckStockCount, in two forms: an asynchronous one that hands the int to a callback, and a
 * blocking one that returns the int directly.
 */
namespace CarpaServer.Common.Proxy {
	using Carpa.Net;
	using Carpa.Collections;
	using CarpaServer.Services;
	
	
	public class StockStatusInputServiceProxy : PageServiceProxy {
		
		public StockStatusInputServiceProxy() : 
				base("CarpaServer/CarpaServer.Common.StockStatusInputService.ajax") {
		}
				
		public void CheckStockCount(string strStockList, string etypeid, string stypeid, WebServiceSucceedEventHandler<int> onSuccess) {
			// The names array and the values array are paired by position, so both must keep the
			// same order. No failure handler is passed.
			this.Invoke<int>("CheckStockCount", new HashObject(new string[] {"strStockList", "etypeid", "stypeid"}, new object[] {strStockList, etypeid, stypeid}), onSuccess, ((WebServiceFailedEventHandler)(null)));
		}
		
		public int CheckStockCount(string strStockList, string etypeid, string stypeid) {
			return this.Invoke<int>("CheckStockCount", new HashObject(new string[] {"strStockList", "etypeid", "stypeid"}, new object[] {strStockList, etypeid, stypeid}));
		}
	}
}
