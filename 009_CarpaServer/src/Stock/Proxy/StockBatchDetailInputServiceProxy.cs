/*
 * Binds a client proxy to the StockBatchDetailInputService ajax path; no remote calls are declared
 * on it.
 */
namespace CarpaServer.Stock.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;
	
	public partial class StockBatchDetailInputServiceProxy : PageServiceProxy
	{
		public StockBatchDetailInputServiceProxy() : 
				base("CarpaServer/CarpaServer.Stock.StockBatchDetailInputService.ajax")
		{
		}
	}
}
