/*
 * A client proxy for KinOutStockConfigService. Its only call, SaveUserConfig, sends a bill-type
 * string and four flags to the server asynchronously with no typed result.
 */
namespace CarpaServer.Stock.Proxy {
	using Carpa.Net;
	using Carpa.Collections;
	using CarpaServer.Services;
	
	
	public class KinOutStockConfigServiceProxy : PageServiceProxy {
		
		public KinOutStockConfigServiceProxy() : 
				base("CarpaServer/CarpaServer.Stock.KinOutStockConfigService.ajax") {
		}
				
		public void SaveUserConfig(string strBillTypes, bool shownqty, bool showinstock, bool showoutstock, bool showstock, WebServiceSucceedEventHandler onSuccess) {
			// The five names and five values are matched by index, so reordering one array without
			// the other would send each flag under the wrong key.
			this.Invoke("SaveUserConfig", new HashObject(new string[] {"strBillTypes", "shownqty", "showinstock", "showoutstock", "showstock"}, new object[] {
						strBillTypes, 
						shownqty, 
						showinstock, 
						showoutstock, 
						showstock}), onSuccess, ((WebServiceFailedEventHandler)(null)));
		}
	}
}
