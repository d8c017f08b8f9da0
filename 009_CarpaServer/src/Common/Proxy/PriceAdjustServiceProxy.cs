/*
 * Proxy that reads price lists from the service whose path goes to the PageServiceProxy base.
 * GetPrePrices and GetOldPrices share one shape: each wraps Param under the key "Param" and gets
 * back an IList. The handler overload passes that list to onSuccess, and the other overload
 * returns it.
 */
using System;
using Carpa.Net;
using Carpa.Collections;
using System.Collections.Generic;
using System.Collections;
namespace CarpaServer.Common.Proxy
{
	/// <summary>
	/// 价格调整审核默认服务代理类
	/// </summary>
	public class PriceAdjustServiceProxy : PageServiceProxy
	{
		
		/// <summary>
		/// 价格调整审核默认服务代理类
		/// </summary>
		public PriceAdjustServiceProxy()
		:base("CarpaServer/CarpaServer.Common.PriceAdjustService.ajax")
		{
		}
		
		
		public void GetPrePrices(IHashObject Param,WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            Invoke<System.Collections.IList>("GetPrePrices",new HashObject(new String[]{"Param"},new Object[]{Param}),onSuccess,null);
        }
		
        public System.Collections.IList GetPrePrices(IHashObject Param)
        {
            return Invoke<System.Collections.IList>("GetPrePrices",new HashObject(new String[]{"Param"},new Object[]{Param}));
        }
		
		
		/// <summary>
		/// Builds the same request as GetPrePrices; only the method name string differs.
		/// </summary>
		public void GetOldPrices(IHashObject Param,WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            Invoke<System.Collections.IList>("GetOldPrices",new HashObject(new String[]{"Param"},new Object[]{Param}),onSuccess,null);
        }
		
        public System.Collections.IList GetOldPrices(IHashObject Param)
        {
            return Invoke<System.Collections.IList>("GetOldPrices",new HashObject(new String[]{"Param"},new Object[]{Param}));
        }
	}
}
