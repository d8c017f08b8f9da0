/*
 * Binds a page service proxy to the DeliveryTreeListService ajax path and declares no remote
 * calls.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Pos.Proxy
{
	public class DeliveryTreeListServiceProxy : Carpa.Net.PageServiceProxy
	{
		public DeliveryTreeListServiceProxy() : base("CarpaServer/CarpaServer.Pos.DeliveryTreeListService.ajax")
		{
		}
	}
}
