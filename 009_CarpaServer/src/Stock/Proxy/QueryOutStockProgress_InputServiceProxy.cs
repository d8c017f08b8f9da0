/*
 * Binds the base page service class to the QueryOutStockProgress_Input service path and adds no
 * calls.
 */
using System.Windows.Browser;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stock.Proxy {
	public class QueryOutStockProgress_InputServiceProxy : PageServiceProxy {

		public QueryOutStockProgress_InputServiceProxy() : base("CarpaServer/CarpaServer.Stock.QueryOutStockProgress_InputService.ajax") {
		}

	}

}
