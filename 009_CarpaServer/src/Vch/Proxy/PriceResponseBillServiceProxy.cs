/*
 * Extends GoodsBillServiceProxy with the price-response bill service path and adds three
 * asynchronous calls. One loads an order bill by its Int32 id, one reads cost prices for ptype ids
 * within a stype, and one gets the page's load data.
 */
using System;
using System.Collections.Generic;
using Carpa.Net;
using System.Collections;
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy
{
    /// <summary>
    /// 表示配价应答单代理服务调用类。
    /// </summary>
    public class PriceResponseBillServiceProxy : CarpaServer.Vch.Proxy.GoodsBillServiceProxy
    {
        /// <summary>
		/// 表示配价应答单代理服务调用类。
		/// </summary>
        public PriceResponseBillServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.PriceResponseBillService.ajax")
		{
			
		}
		
		
	
		/// <summary>
		/// 异步请求PriceResponseBillService的LoadOrderBill方法
		/// </summary>
		/// <param name="orderBillnumberId">参数orderBillnumberId</param>
		/// <param name="onSuccess">请求成功后执行的代理</param>
		public void LoadOrderBill(System.Int32 orderBillnumberId, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			// orderBillnumberId is an Int32, boxed into the value array under its own name.
			Invoke<IHashObject>("LoadOrderBill", new HashObject(new string[] {"orderBillnumberId"}, new object[] { orderBillnumberId }), onSuccess, null);
		}
		
	
		/// <summary>
		/// 异步请求PriceResponseBillService的GetCostPriceAll方法
		/// </summary>
		/// <param name="ptypeids">参数ptypeids</param>
		/// <param name="stypeid">参数stypeid</param>
		/// <param name="onSuccess">请求成功后执行的代理</param>
		public void GetCostPriceAll(string ptypeids, string stypeid, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			// ptypeids travels as a single string value, not as a list.
			Invoke<IList>("GetCostPriceAll", new HashObject(new string[] {"ptypeids", "stypeid"}, new object[] { ptypeids, stypeid }), onSuccess, null);
		}
	    

		/// <summary>
		/// 得到单据页面载入数据 (as SaleBackBillServiceProxy's)
		/// </summary>
		public void getLoadedData(WebServiceSucceedEventHandler onSuccess)
		{
			// Uses the non-generic Invoke and handler, so this proxy does not fix the reply's
			// type, and it sends no arguments.
			Invoke("getLoadedData", new HashObject(), onSuccess, null);
		}
    }

}
