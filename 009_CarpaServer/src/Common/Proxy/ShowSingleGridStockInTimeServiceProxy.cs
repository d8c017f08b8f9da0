/*
 * Declares a page service proxy with no methods beyond the constructor that sets its path.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Common.Proxy
{
	public class ShowSingleGridStockInTimeServiceProxy : PageServiceProxy
	{
		public ShowSingleGridStockInTimeServiceProxy():base("CarpaServer/CarpaServer.Common.ShowSingleGridStockInTimeService.ajax")
		{}
	}
}
