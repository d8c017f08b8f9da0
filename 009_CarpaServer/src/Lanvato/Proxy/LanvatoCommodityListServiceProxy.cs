/*
 * Proxy for the LanvatoCommodityListService address with two callback-only operations, doDelParid
 * and doDel. Each sends one data object and uses the untyped success handler, which has no result
 * type parameter.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Lanvato.Proxy
{
	/// <summary>
	/// CarpaServer.Lanvato.LanvatoCommodityListServiceProxy
	/// </summary>
	public class LanvatoCommodityListServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// LanvatoCommodityListServiceProxy类的构造函数
		/// </summary>
		public LanvatoCommodityListServiceProxy() : base("CarpaServer/CarpaServer.Lanvato.LanvatoCommodityListService.ajax") { }
		///<summary>
		///类型：Method
		///异步方法doDelParid
		///</summary>
		public void doDelParid(IHashObject data, WebServiceSucceedEventHandler onSuccess)
		{
			Invoke("doDelParid", new HashObject(new string[]{"data" }, new object[]{data }), onSuccess);
		}
		///<summary>
		///类型：Method
		///异步方法doDel
		///</summary>
		public void doDel(IHashObject data, WebServiceSucceedEventHandler onSuccess)
		{
			// Differs from doDelParid only in the remote method name; the argument key data is the
			// same.
			Invoke("doDel", new HashObject(new string[]{"data" }, new object[]{data }), onSuccess);
		}
	}
}
