/*
 * Subclass of PageServiceProxy that only passes its base a fixed service path.
 */
using System.Windows;
using System.Windows.Browser;
using Carpa.Net;

namespace CarpaServer.Logistics.Proxy
{
	public class PickingGoodsKPI_TreeServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// Every instance passes the same constant path to the base.
		/// </summary>
		public PickingGoodsKPI_TreeServiceProxy() :
            base("CarpaServer/CarpaServer.Logistics.PickingGoodsKPI_TreeService.ajax") {}			
	}
}
