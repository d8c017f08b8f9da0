/*
 * A proxy without methods that only supplies its service path to the base class.
 */
namespace CarpaServer.Stock.Proxy {
	using Carpa.Net;
	
	public class StockDistributingListServiceProxy : Carpa.Net.PageServiceProxy {
		
		public StockDistributingListServiceProxy() : 
				base("CarpaServer/CarpaServer.Stock.StockDistributingListService.ajax") {
		}
	}
}
