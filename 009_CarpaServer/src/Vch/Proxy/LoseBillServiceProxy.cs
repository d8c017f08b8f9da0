/*
 * Extends GoodsBillServiceProxy, passing it the lost-goods bill service's ajax path, and adds
 * three pricing calls. LoadPrice works on one hash of data, LoadListPrice works on a list, and
 * RefreshPriceTotal works on a list plus a flag. Each call has an asynchronous overload that feeds
 * onSuccess and a synchronous overload that returns the same reply type, and both build the same
 * argument hash.
 */
using System;
using System.Collections.Generic;
using Carpa.Net;
using System.Collections;
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy
{
    /// <summary>
    /// 表示N合1丢货单代理服务调用类。
    /// </summary>
    public class LoseBillServiceProxy : CarpaServer.Vch.Proxy.GoodsBillServiceProxy
    {
        /// <summary>
		/// 表示N合1丢货单代理服务调用类。
		/// </summary>
        public LoseBillServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.LoseBillService.ajax")
		{
			
		}
		
		
	
		/// <summary>
		/// 异步请求LoseBillService的LoadPrice方法
		/// </summary>
		/// <param name="data">参数data</param>
		/// <param name="onSuccess">请求成功后执行的代理</param>
		public void LoadPrice(IHashObject data, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			Invoke<IHashObject>("LoadPrice", new HashObject(new string[] {"data"}, new object[] { data }), onSuccess, null);
		}
	
		/// <summary>
		/// 同步请求LoseBillService的LoadPrice方法
		/// </summary>
		/// <param name="data">参数data</param>
		/// <returns>服务返回值。</returns>
		public IHashObject LoadPrice(IHashObject data)
		{
			// Returns the IHashObject directly. Keep the key "data" in step with the asynchronous
			// LoadPrice.
			return Invoke<IHashObject>("LoadPrice", new HashObject(new string[] {"data"}, new object[] { data }));
		}
		
	
		/// <summary>
		/// 异步请求LoseBillService的LoadListPrice方法
		/// </summary>
		/// <param name="list">参数list</param>
		/// <param name="onSuccess">请求成功后执行的代理</param>
		public void LoadListPrice(IList list, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			// The whole list is sent as one value under "list", and the reply comes back as an
			// IList.
			Invoke<IList>("LoadListPrice", new HashObject(new string[] {"list"}, new object[] { list }), onSuccess, null);
		}
	
		/// <summary>
		/// 同步请求LoseBillService的LoadListPrice方法
		/// </summary>
		/// <param name="list">参数list</param>
		/// <returns>服务返回值。</returns>
		public IList LoadListPrice(IList list)
		{
			return Invoke<IList>("LoadListPrice", new HashObject(new string[] {"list"}, new object[] { list }));
		}
		
	
		/// <summary>
		/// 异步请求LoseBillService的RefreshPriceTotal方法
		/// </summary>
		/// <param name="datas">参数datas</param>
		/// <param name="refreshAll">参数refreshAll</param>
		/// <param name="onSuccess">请求成功后执行的代理</param>
		public void RefreshPriceTotal(IList datas, System.Boolean refreshAll, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			// refreshAll is a Boolean boxed next to datas, and the keys "datas" and "refreshAll"
			// pair with the values by position.
			Invoke<IList>("RefreshPriceTotal", new HashObject(new string[] {"datas", "refreshAll"}, new object[] { datas, refreshAll }), onSuccess, null);
		}
	
		/// <summary>
		/// 同步请求LoseBillService的RefreshPriceTotal方法
		/// </summary>
		/// <param name="datas">参数datas</param>
		/// <param name="refreshAll">参数refreshAll</param>
		/// <returns>服务返回值。</returns>
		public IList RefreshPriceTotal(IList datas, System.Boolean refreshAll)
		{
			// Synchronous form of RefreshPriceTotal, with the same two keys, which returns the
			// IList.
			return Invoke<IList>("RefreshPriceTotal", new HashObject(new string[] {"datas", "refreshAll"}, new object[] { datas, refreshAll }));
		}
	    
    }

}
