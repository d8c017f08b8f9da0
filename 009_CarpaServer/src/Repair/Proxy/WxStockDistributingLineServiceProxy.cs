/*
 * Page service proxy bound to the Repair WxStockDistributingLineService ajax endpoint, with no
 * calls of its own.
 */
namespace CarpaServer.Repair.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;
	public class WxStockDistributingLineServiceProxy : PageServiceProxy
	{
 public WxStockDistributingLineServiceProxy() : base("CarpaServer/CarpaServer.Repair.WxStockDistributingLineService.ajax")
 {
 }
	}
}
