using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Repair.Proxy
{
	/// <summary>
	/// Client-side proxy bound to the InOutStockTotalLine service address, with no call methods.
	/// </summary>
	public class InOutStockTotalLineServiceProxy : Carpa.Net.PageServiceProxy
	{
		public InOutStockTotalLineServiceProxy() : base("CarpaServer/CarpaServer.Repair.InOutStockTotalLineService.ajax")
		{
		}
	}
}
