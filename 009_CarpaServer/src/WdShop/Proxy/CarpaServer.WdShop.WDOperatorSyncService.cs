/*
 * Wraps two asynchronous remote calls on the address given to PageServiceProxy, DoSyncService and
 * DoDeleteService. Each sends one string under the key typesid and hands a bool to the callback.
 * Both return immediately; callers get the outcome only through onSuccess.
 */
using System;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.WdShop.Proxy
{
	/// <summary>
	/// CarpaServer.WdShop.WDOperatorSyncService远程代理类
	/// </summary>
	public class WDOperatorSyncServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 接口地址：CarpaServer/CarpaServer.WdShop.WDOperatorSyncService.ajax
		/// </summary>
		public WDOperatorSyncServiceProxy() : base("CarpaServer/CarpaServer.WdShop.WDOperatorSyncService.ajax")
		{
		}
		
		/// <summary>
		/// 方法：DoSyncService
		/// 调用方式：异步回调
		/// </summary>
		/// <param name="typesid">类别ids</param>
		/// <param name="onSuccess">方法成功返回调用的处理程序</param>
		public void DoSyncService(String typesid,WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// The ids go to the server as one string under typesid, not as a list.
			string[] names = { "typesid" };
			object[] values = { typesid };
			Invoke<bool>("DoSyncService", new HashObject(names, values), onSuccess, null);
		}
		
		/// <summary>
		/// 方法：DoDeleteService
		/// 调用方式：异步回调
		/// </summary>
		/// <param name="typesid">要删除的类别编码</param>
		/// <param name="onSuccess">方法成功返回调用的处理程序</param>
		public void DoDeleteService(String typesid,WebServiceSucceedEventHandler<bool> onSuccess)
		{
			string[] names = { "typesid" };
			object[] values = { typesid };
			Invoke<bool>("DoDeleteService", new HashObject(names, values), onSuccess, null);
		}	}
}
