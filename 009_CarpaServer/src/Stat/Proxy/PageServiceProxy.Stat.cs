/*
 * Address-only proxy; its constructor passes the Stat service address to PageServiceProxy, and it
 * adds no actions.
 */
namespace CarpaServer.Stat.Proxy
{
 
	#region BtypeBuyBackLineServiceProxy
	
	public class BtypeBuyBackLineServiceProxy : global::Carpa.Net.PageServiceProxy
	{
	
		public BtypeBuyBackLineServiceProxy()
			:base("CarpaServer/CarpaServer.Stat.BtypeBuyBackLineService.ajax")
		{
		}
	
	}
	
	#endregion
}
