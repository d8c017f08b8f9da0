/*
 * Two address-only proxies for sale order pages. Each constructor only passes its service address
 * to PageServiceProxy, and neither class adds actions.
 */
namespace CarpaServer.Sale.Proxy
{
 
	#region SaleOrderToBillInputServiceProxy
	
	public class SaleOrderToBillInputServiceProxy : global::Carpa.Net.PageServiceProxy
	{
	
		public SaleOrderToBillInputServiceProxy()
			:base("CarpaServer/CarpaServer.Sale.SaleOrderToBillInputService.ajax")
		{
		}
	
	}
	
	#endregion
	#region SaleOrderQueryTypeServiceProxy
	
	public class SaleOrderQueryTypeServiceProxy : global::Carpa.Net.PageServiceProxy
	{
	
		public SaleOrderQueryTypeServiceProxy()
			:base("CarpaServer/CarpaServer.Sale.SaleOrderQueryTypeService.ajax")
		{
		}
	
	}
	
	#endregion
}
