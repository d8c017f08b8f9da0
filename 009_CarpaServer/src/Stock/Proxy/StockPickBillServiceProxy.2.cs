/*
 * Calls the stock pick bill service for two things: a check over a list of loaded goods, and an
 * import of sale bill details that returns a list. Unlike most proxies here, it derives from
 * GoodsBillServiceProxy and passes that base this service's address.
 */
namespace CarpaServer.Stock.Proxy {
	using System.Collections;
	using System.Data.Common;
	using System.Web;

	using Carpa.Collections;
	using Carpa.Net;

	public class StockPickBillServiceProxy : CarpaServer.Vch.Proxy.GoodsBillServiceProxy {
		public StockPickBillServiceProxy() : base("CarpaServer/CarpaServer.Stock.StockPickBillService.ajax") {
		}
		
		// 检查是否有可操作的货品
		public void CheckPtypeVaild(IList loadlist, WebServiceSucceedEventHandler onSuccess) {
			// Only the list is sent. The handler carries no result value, and the blocking
			// overload returns nothing.
			this.Invoke("CheckPtypeVaild", new HashObject(new string[] {"loadlist"}, loadlist), onSuccess, null);
		}
		
		// 检查是否有可操作的货品
		public void CheckPtypeVaild(IList loadlist) {
			this.Invoke("CheckPtypeVaild", new HashObject(new string[] {"loadlist"}, loadlist));
		}
		
		// 导入销售明细
		public void ImportSaleBillDetails(IHashObject billdata, IList detaillist, WebServiceSucceedEventHandler<IList> onSuccess) {
			// The bill header and its detail rows go under separate keys, and the server's reply
			// is a list.
			this.Invoke<IList>("ImportSaleBillDetails", new HashObject(new string[] {"billdata", "detaillist"}, billdata, detaillist), onSuccess, null);
		}
		
		// 导入销售明细
		public IList ImportSaleBillDetails(IHashObject billdata, IList detaillist) {
			return this.Invoke<IList>("ImportSaleBillDetails", new HashObject(new string[] {"billdata", "detaillist"}, billdata, detaillist));
		}
	}
}
