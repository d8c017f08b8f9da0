/*
 * Page service proxy bound to the send-goods stat input service path, with no calls of its own.
 */
namespace CarpaServer.Stat.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;
	
	public class SendGoodsStatInputServiceProxy : Carpa.Net.PageServiceProxy
	{
		public SendGoodsStatInputServiceProxy() : 
				base("CarpaServer/CarpaServer.Stat.SendGoodsStatInputService.ajax")
		{
		}
	}
}
