/*
 * Proxy for StockPtypeBuyService. Its GenBill call sends the data object under the key "data" and
 * passes the resulting IList to the handler.
 */
using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Stat.Proxy {
	public class StockPtypeBuyServiceProxy : PageServiceProxy {
		public StockPtypeBuyServiceProxy() : base("CarpaServer/CarpaServer.QP.Stat.StockPtypeBuyService.ajax") { }
	
		public void GenBill(IHashObject data,WebServiceSucceedEventHandler<IList> onSuccess) {
			Invoke<IList>("GenBill", new HashObject(new string[] {"data"}, new object[] {data}), onSuccess, null);
		}
	}
}
