/*
 * Page service proxy for one server ajax path, with no remote calls beyond what the base provides.
 */
namespace CarpaServer.Pos.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;
	
	public class PosStockPtypeSaleInfoServiceProxy : Carpa.Net.PageServiceProxy
	{
		public PosStockPtypeSaleInfoServiceProxy() : 
				base("CarpaServer/CarpaServer.Pos.PosStockPtypeSaleInfoService.ajax")
		{
		}
	}
}
