/*
 * Extends GoodsBillServiceProxy and points it at the StockImportService path, so inherited calls
 * reach this endpoint. It adds GetFzQty in a callback form and a blocking form.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Stock.Proxy
{
	public class StockImportServiceProxy : CarpaServer.Vch.Proxy.GoodsBillServiceProxy
	{
		public StockImportServiceProxy()  : base("CarpaServer/CarpaServer.Stock.StockImportService.ajax")
		{
		}

		public void GetFzQty(IHashObject i, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			var method = "GetFzQty";
			base.Invoke<IHashObject>(method, new HashObject(new []{"i"}, new object[]{i}), onSuccess, null);
		}
		/// <summary>
		/// Synchronous form; it builds the same payload under the key "i" and returns the
		/// IHashObject from Invoke.
		/// </summary>
		public IHashObject GetFzQty(IHashObject i)
		{
			var method = "GetFzQty";
			return base.Invoke<IHashObject>(method, new HashObject(new []{"i"}, new object[]{i}));
		}
	}
}
