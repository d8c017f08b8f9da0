/*
 * Proxy for the InventoryRefreshService endpoint. Its single callback method sends an object and
 * reads a bool.
 */
namespace CarpaServer.WdShop.Proxy
{
	using System.Web.Services;
	using Carpa;
	using Carpa.Collections;
	using Carpa.Enum.Collections;
	using Carpa.Net;
	using Carpa.Util;
	using Galbenia.Web;
	
	using CarpaServer.WdShop;

	/// <summary>
	/// 刷新店铺库存
	/// </summary>
	public class InventoryRefreshServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 刷新店铺库存
		/// </summary>
		public InventoryRefreshServiceProxy() : base("CarpaServer/CarpaServer.WdShop.InventoryRefreshService.ajax") {		
		}
				
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public void InventoryRefresh(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess) {
			// The argument is sent under "data", and the bool reply goes to onSuccess.
			this.Invoke<bool>("InventoryRefresh", new HashObject(new []{"data"}, new object[]{ data }), onSuccess, null);
		}
	}
}
