/*
 * Saves user settings through one SaveUserConfig call, which sends five strings and gives its
 * callback no result.
 */
namespace CarpaServer.Repair.Proxy {
	using Carpa.Net;
	
	public class InOutStockTotalConfigServiceProxy : Carpa.Net.PageServiceProxy {
		
		public InOutStockTotalConfigServiceProxy() : 
				base("CarpaServer/CarpaServer.Repair.InOutStockTotalConfigService.ajax") {
		}
		
		public void SaveUserConfig(string strBillTypes, string showMoney, string strBdPtype, string strSum, string nFlag, WebServiceSucceedEventHandler onSuccess) {
			// nFlag and showMoney are sent as strings too. Each key sits at the same index as its
			// value, so the two arrays must always change together.
			this.Invoke("SaveUserConfig", new Carpa.Collections.HashObject(new string[] {
							"strBillTypes",
							"showMoney",
							"strBdPtype",
							"strSum",
							"nFlag"}, 
					new object[] {
							strBillTypes,
							showMoney,
							strBdPtype,
							strSum,
							nFlag}), onSuccess, null);
		}
	}
}
