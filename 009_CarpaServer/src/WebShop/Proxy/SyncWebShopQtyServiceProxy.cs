/*
 * Proxy for SyncWebShopQtyService with two calls, each offered in a callback form and a
 * direct-return form. PtypeCategory sends a shop id and yields an IList. SynQtyForEShop sends a
 * list under the key data and yields an IHashObject. Within each pair the keys match, so both
 * forms send the same parameters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.WebShop.Proxy
{
	/// <summary>
	/// SyncWebShopQtyService 的服务代理类
	/// </summary>
	public class SyncWebShopQtyServiceProxy : PageServiceProxy {
	
		/// <summary>
		/// 构造SyncWebShopQtyService服务的代理
		/// </summary>
		public SyncWebShopQtyServiceProxy() :base("CarpaServer/CarpaServer.WebShop.SyncWebShopQtyService.ajax") {
		}
		
		/// <summary>
		/// 调用远程服务函数
		/// <param name="shopid">数据参数</param>
		/// <param name="onSuccess">异步回调的函数</param>
		public void PtypeCategory(System.String shopid, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
			// shopid goes out as a lowercase key, and the callback gets an IList.
			Carpa.Collections.HashObject invokeParams = new Carpa.Collections.HashObject(new string[]{"shopid"}, new object[]{shopid});
			base.Invoke("PtypeCategory", invokeParams, onSuccess);
		}
		
		/// <summary>
		/// 调用远程服务函数
		/// <param name="shopid">数据参数</param>
		/// <returns>返回值</returns>
		public System.Collections.IList PtypeCategory(System.String shopid) {
			// Returns the IList from Invoke<IList> unchanged.
			Carpa.Collections.HashObject invokeParams = new Carpa.Collections.HashObject(new string[]{"shopid"}, new object[]{shopid});
			return base.Invoke<System.Collections.IList>("PtypeCategory", invokeParams);
		}
		
		/// <summary>
		/// 调用远程服务函数
		/// <param name="data">数据参数</param>
		/// <param name="onSuccess">异步回调的函数</param>
		public void SynQtyForEShop(System.Collections.IList data, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			// The whole list travels as one value under data rather than as one key per item.
			Carpa.Collections.HashObject invokeParams = new Carpa.Collections.HashObject(new string[]{"data"}, new object[]{data});
			base.Invoke("SynQtyForEShop", invokeParams, onSuccess);
		}
		
		/// <summary>
		/// 调用远程服务函数
		/// <param name="data">数据参数</param>
		/// <returns>返回值</returns>
		public Carpa.Collections.IHashObject SynQtyForEShop(System.Collections.IList data) {
			// This direct form returns the IHashObject produced by Invoke<IHashObject>.
			Carpa.Collections.HashObject invokeParams = new Carpa.Collections.HashObject(new string[]{"data"}, new object[]{data});
			return base.Invoke<Carpa.Collections.IHashObject>("SynQtyForEShop", invokeParams);
		}
	}
}
