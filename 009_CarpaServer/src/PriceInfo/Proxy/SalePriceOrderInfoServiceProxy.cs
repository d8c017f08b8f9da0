/*
 * Proxy for the SalePriceOrderInfoService address with a single callback-only Save operation that
 * sends one data object.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.PriceInfo.Proxy
{
	/// <summary>
	/// CarpaServer.PriceInfo.SalePriceOrderInfoServiceProxy
	/// </summary>
	public class SalePriceOrderInfoServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// SalePriceOrderInfoServiceProxy类的构造函数
		/// </summary>
		public SalePriceOrderInfoServiceProxy() : base("CarpaServer/CarpaServer.PriceInfo.SalePriceOrderInfoService.ajax") { }
		///<summary>
		///类型：Method
		///异步方法Save
		///</summary>
		public void Save(IHashObject data, WebServiceSucceedEventHandler onSuccess)
		{
			// Uses the untyped handler, so no typed result is declared for this call.
			Invoke("Save", new HashObject(new string[]{"data" }, new object[]{data }), onSuccess);
		}
	}
}
