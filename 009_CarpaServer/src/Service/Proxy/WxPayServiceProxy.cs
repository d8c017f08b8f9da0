/*
 * Proxy for the WxPayService address whose DeleteWxpay operation sends an int id and yields a
 * bool, either through a callback or as a return value.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Service.Proxy
{
	/// <summary>
	/// CarpaServer.Service.WxPayServiceProxy
	/// </summary>
	public class WxPayServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// WxPayServiceProxy类的构造函数
		/// </summary>
		public WxPayServiceProxy() : base("CarpaServer/CarpaServer.Service.WxPayService.ajax") { }
		///<summary>
		///类型：Method
		///异步方法DeleteWxpay
		///</summary>
		public void DeleteWxpay(int id, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Invoke<bool>("DeleteWxpay", new HashObject(new string[]{"id" }, new object[]{id }), onSuccess);
		}
		///<summary>
		///类型：Method
		///同步方法DeleteWxpay
		///</summary>
		public bool DeleteWxpay(int id)
		{
			// The int id is boxed into the object array and sent under the key id, just as in the
			// callback overload.
			return Invoke<bool>("DeleteWxpay", new HashObject(new string[]{"id" }, new object[]{id }));
		}
	}
}
