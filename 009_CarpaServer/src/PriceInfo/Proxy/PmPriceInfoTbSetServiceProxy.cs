/*
 * Sends one hash object to the price-info service's SaveData method asynchronously and passes the
 * Int32 reply to onSuccess.
 */
using System;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.PriceInfo.Proxy
{
    /// <summary>
    /// 表示菜单代理服务调用类。
    /// </summary>
    public class PmPriceInfoTbSetServiceProxy : Carpa.Net.PageServiceProxy
    {
        /// <summary>
		/// 表示菜单代理服务调用类。
		/// </summary>
        public PmPriceInfoTbSetServiceProxy()
            : base("CarpaServer/CarpaServer.PriceInfo.PmPriceInfoTbSetService.ajax")
		{
			
		}
		
		
	
		/// <summary>
		/// 异步请求PmPriceInfoTbSetService的SaveData方法
		/// </summary>
		/// <param name="obj">参数obj</param>
		/// <param name="onSuccess">请求成功后执行的代理</param>
		public void SaveData(IHashObject obj, WebServiceSucceedEventHandler<System.Int32> onSuccess)
		{
			// The caller's obj is wrapped as the single entry "obj" of a new HashObject, so the
			// server receives it nested under that key.
			Invoke<System.Int32>("SaveData", new HashObject(new string[] {"obj"}, new object[] { obj }), onSuccess, null);
		}
	    
    }

}
