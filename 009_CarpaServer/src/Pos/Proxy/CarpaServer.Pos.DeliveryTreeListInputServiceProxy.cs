/*
 * Page service proxy bound to one server ajax endpoint path, adding no remote calls of its own.
 */
namespace CarpaServer.Pos.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;
	
	public class DeliveryTreeListInputServiceProxy : Carpa.Net.PageServiceProxy
	{
		public DeliveryTreeListInputServiceProxy() : 
				base("CarpaServer/CarpaServer.Pos.DeliveryTreeListInputService.ajax")
		{
		}
	}
}
