/*
 * Client proxy for the Stock StockAgeLineService ajax endpoint, exposing two remote calls, each in
 * a callback form and in a form that returns the result directly.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Stock.Proxy
{
	public class StockAgeLineServiceProxy : PageServiceProxy
	{
		public StockAgeLineServiceProxy() : base("CarpaServer/CarpaServer.Stock.StockAgeLineService.ajax") { }

		public void GetStockAgeConfig(Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			// GetStockAgeConfig takes no arguments, so an empty HashObject is sent; the reply is
			// an IHashObject.
			Invoke<Carpa.Collections.IHashObject>("GetStockAgeConfig",new Carpa.Collections.HashObject(),onSuccess,null);
		}

		public Carpa.Collections.IHashObject GetStockAgeConfig()
		{
			return Invoke<Carpa.Collections.IHashObject>("GetStockAgeConfig",new Carpa.Collections.HashObject());
		}

		public void queryIsSerialNumPytpe(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
		{
			// The method name string is passed to Invoke exactly as written, so changing its
			// spelling changes which remote method is requested.
			Invoke<int>("queryIsSerialNumPytpe",new Carpa.Collections.HashObject(new string[] { "data" },new object[] { data }),onSuccess,null);
		}

		public int queryIsSerialNumPytpe(Carpa.Collections.IHashObject data)
		{
			return Invoke<int>("queryIsSerialNumPytpe",new Carpa.Collections.HashObject(new string[] { "data" },new object[] { data }));
		}
	} // End of class StockAgeLineServiceProxy
} // End of namespace CarpaServer.Stock.Proxy
