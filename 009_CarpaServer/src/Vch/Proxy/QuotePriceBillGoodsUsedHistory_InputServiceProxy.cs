/*
 * Page-service proxy bound to one fixed ajax service path.
 */
using Carpa.Net;

namespace CarpaServer.Vch.Proxy
{
public class QuotePriceBillGoodsUsedHistory_InputServiceProxy : PageServiceProxy
{
	/// <summary>
	/// The base receives the path; this constructor adds no other state.
	/// </summary>
	public QuotePriceBillGoodsUsedHistory_InputServiceProxy() : base("CarpaServer/CarpaServer.Vch.QuotePriceBillGoodsUsedHistory_InputService.ajax")
	{
		
	}
}
}
