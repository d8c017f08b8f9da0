/*
 * Wraps two asynchronous calls on the address given to PageServiceProxy, each sending one string
 * of ids under the key typeids. saveSyncData hands an IHashObject to its callback. delSyncData
 * uses the non-generic Invoke and handler, so no typed result comes back.
 */
using System;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.WMS.BaseSync.Proxy
{
	/// <summary>
	/// CarpaServer.WMS.BaseSync.WmsAcItemsService远程代理类
	/// </summary>
	public class WmsAcItemsServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 接口地址：CarpaServer/CarpaServer.WMS.BaseSync.WmsAcItemsService.ajax
		/// </summary>
		public WmsAcItemsServiceProxy() : base("CarpaServer/CarpaServer.WMS.BaseSync.WmsAcItemsService.ajax")
		{
		}
		
		/// <summary>
		/// 方法：saveSyncData
		/// 调用方式：异步回调
		/// </summary>
		/// <param name="typeids">换同步的id</param>
		/// <param name="onSuccess">方法成功返回调用的处理程序</param>
		public void saveSyncData(String typeids,WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			string[] names = { "typeids" };
			object[] values = { typeids };
			Invoke<IHashObject>("saveSyncData", new HashObject(names, values), onSuccess, null);
		}	
		/// <summary>
		/// 方法：delSyncData
		/// 调用方式：异步回调
		/// </summary>
		/// <param name="typeids">要删除的类别ids</param>
		/// <param name="onSuccess">方法成功返回调用的处理程序</param>
		public void delSyncData(String typeids,WebServiceSucceedEventHandler onSuccess)
		{
			// The argument packing is identical to saveSyncData's; only the non-generic Invoke
			// overload differs.
			string[] names = { "typeids" };
			object[] values = { typeids };
			Invoke("delSyncData", new HashObject(names, values), onSuccess, null);
		}	}
}
