using System;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.WdShop.Proxy
{
	/// <summary>
	/// CarpaServer.WdShop.StockNumSyncService远程代理类
	/// </summary>
	public class StockNumSyncServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 接口地址：CarpaServer/CarpaServer.WdShop.StockNumSyncService.ajax
		/// </summary>
		public StockNumSyncServiceProxy() : base("CarpaServer/CarpaServer.WdShop.StockNumSyncService.ajax")
		{
		}
		
		/// <summary>
		/// 方法：DoSyncService
		/// 调用方式：异步回调
		/// </summary>
		/// <param name="typesid">库存ids</param>
		/// <param name="onSuccess">方法成功返回调用的处理程序</param>
		public void DoSyncService(String typesid,WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// This has the same method name and key as the operator sync proxy. The two calls go
			// to different services only because each proxy has its own base address.
			string[] names = { "typesid" };
			object[] values = { typesid };
			Invoke<bool>("DoSyncService", new HashObject(names, values), onSuccess, null);
		}

		/// <summary>
		/// 方法：GetStockString
		/// 调用方式：异步回调
		/// </summary>
		/// <param name="onSuccess">方法成功返回调用的处理程序</param>
		public void GetStockString(WebServiceSucceedEventHandler<String> onSuccess)
		{
			// The method takes no parameters, so an empty HashObject is sent. The string result
			// comes through onSuccess.
			Invoke<String>("GetStockString", new HashObject(), onSuccess, null);
		}

		/// <summary>
		/// 方法：GetStockString
		/// 调用方式：同步
		/// </summary>
		public String GetStockString()
		{
			// This blocks the caller until the string comes back.
			return Invoke<String>("GetStockString", new HashObject());
		}
		
		/// <summary>
		/// 方法：DoSerialSync
		/// 调用方式：异步回调
		/// </summary>
		/// <param name="typesid">序列号ids</param>
		/// <param name="onSuccess">方法成功返回调用的处理程序</param>
		public void DoSerialSync(String typesid,WebServiceSucceedEventHandler<bool> onSuccess)
		{
			string[] names = { "typesid" };
			object[] values = { typesid };
			// The key is "typesid" again, here holding serial number ids as a single string.
			Invoke<bool>("DoSerialSync", new HashObject(names, values), onSuccess, null);
		}	}
}
