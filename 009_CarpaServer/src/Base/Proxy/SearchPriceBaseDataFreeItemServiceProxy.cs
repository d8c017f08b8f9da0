/*
 * Proxy for the SearchPriceBaseDataFreeItemService address that sends a code string under the key
 * code. GetPTypeInfoByCODE has both callback and blocking overloads, while
 * GetPTypeInfoByCODENotSyncProxy is a separate remote method offered only with a callback.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
	/// <summary>
	/// CarpaServer.Base.SearchPriceBaseDataFreeItemServiceProxy
	/// </summary>
	public class SearchPriceBaseDataFreeItemServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// SearchPriceBaseDataFreeItemServiceProxy类的构造函数
		/// </summary>
		public SearchPriceBaseDataFreeItemServiceProxy() : base("CarpaServer/CarpaServer.Base.SearchPriceBaseDataFreeItemService.ajax") { }
		///<summary>
		///类型：Method
		///异步方法GetPTypeInfoByCODE
		///</summary>
		public void GetPTypeInfoByCODE(string code, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			Invoke<IHashObject>("GetPTypeInfoByCODE", new HashObject(new string[]{"code" }, new object[]{code }), onSuccess);
		}
		///<summary>
		///类型：Method
		///同步方法GetPTypeInfoByCODE
		///</summary>
		public IHashObject GetPTypeInfoByCODE(string code)
		{
			return Invoke<IHashObject>("GetPTypeInfoByCODE", new HashObject(new string[]{"code" }, new object[]{code }));
		}
		///<summary>
		///类型：Method
		///异步方法GetPTypeInfoByCODENotSyncProxy
		///</summary>
		public void GetPTypeInfoByCODENotSyncProxy(string code, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			// Calls a different server method name from GetPTypeInfoByCODE even though the
			// arguments are the same, and has no blocking form.
			Invoke<IHashObject>("GetPTypeInfoByCODENotSyncProxy", new HashObject(new string[]{"code" }, new object[]{code }), onSuccess);
		}
	}
}
