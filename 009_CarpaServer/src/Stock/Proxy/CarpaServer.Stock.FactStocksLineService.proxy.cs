namespace CarpaServer.Stock.Proxy {
	using Carpa;
	using Carpa.Collections;
	using Carpa.Tasks;
	using Carpa.Data;
	using Carpa.Net;
	
	/// <summary>
	/// All calls here are the inherited PageServiceProxy ones against this endpoint.
	/// </summary>
	public class FactStocksLineServiceProxy: PageServiceProxy {
		public FactStocksLineServiceProxy(): base("CarpaServer/CarpaServer.Stock.FactStocksLineService.ajax") {
		} // end constructor
	} // end class FactStocksLineServiceProxy
} // end namespace CarpaServer.Stock.Proxy
