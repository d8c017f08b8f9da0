/*
 * Proxy for the BtypeSimpleSelectorService address with one callback-only operation, GetBtypeAll,
 * which sends a pageParams object and passes an IList result to onSuccess.
 */
using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
	/// <summary>
	/// CarpaServer.Common.BtypeSimpleSelectorServiceProxy
	/// </summary>
	public class BtypeSimpleSelectorServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// BtypeSimpleSelectorServiceProxy类的构造函数
		/// </summary>
		public BtypeSimpleSelectorServiceProxy() : base("CarpaServer/CarpaServer.Common.BtypeSimpleSelectorService.ajax") { }
		///<summary>
		///类型：Method
		///异步方法GetBtypeAll
		///</summary>
		public void GetBtypeAll(IHashObject pageParams, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			// The caller's pageParams object is forwarded as a single value under the key
			// pageParams.
			Invoke<IList>("GetBtypeAll", new HashObject(new string[]{"pageParams" }, new object[]{pageParams }), onSuccess);
		}
	}
}
