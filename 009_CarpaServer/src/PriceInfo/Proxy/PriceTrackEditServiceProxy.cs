/*
 * Wraps the price-tracking service at its ajax path, which saves a track record, checks a stype id
 * and reads an employee's minimum discount. CheckStype and GetMinDiscountByEmployee each have two
 * overloads, one that hands the reply to onSuccess and one that returns it directly. Both
 * overloads build the same argument hash, so a change to a parameter name must be made in both.
 */
using System;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.PriceInfo.Proxy
{
    /// <summary>
    /// 表示价格追踪表代理服务调用类。
    /// </summary>
    public class PriceTrackEditServiceProxy : Carpa.Net.PageServiceProxy
    {
        /// <summary>
		/// 表示价格追踪表代理服务调用类。
		/// </summary>
        public PriceTrackEditServiceProxy()
            : base("CarpaServer/CarpaServer.PriceInfo.PriceTrackEditService.ajax")
		{
			
		}
		
		
	
		/// <summary>
		/// 异步请求PriceTrackEditService的SavePriceTrack方法
		/// </summary>
		/// <param name="obj">参数obj</param>
		/// <param name="onSuccess">请求成功后执行的代理</param>
		public void SavePriceTrack(IHashObject obj, WebServiceSucceedEventHandler<System.Int32> onSuccess)
		{
			// The Int32 reply reaches the caller only through onSuccess, because this method
			// itself returns nothing.
			Invoke<System.Int32>("SavePriceTrack", new HashObject(new string[] {"obj"}, new object[] { obj }), onSuccess, null);
		}
		
	
		/// <summary>
		/// 异步请求PriceTrackEditService的CheckStype方法
		/// </summary>
		/// <param name="stypeid">参数stypeid</param>
		/// <param name="onSuccess">请求成功后执行的代理</param>
		public void CheckStype(System.String stypeid, WebServiceSucceedEventHandler<System.Boolean> onSuccess)
		{
			Invoke<System.Boolean>("CheckStype", new HashObject(new string[] {"stypeid"}, new object[] { stypeid }), onSuccess, null);
		}
	
		/// <summary>
		/// 同步请求PriceTrackEditService的CheckStype方法
		/// </summary>
		/// <param name="stypeid">参数stypeid</param>
		/// <returns>服务返回值。</returns>
		public System.Boolean CheckStype(System.String stypeid)
		{
			// This overload returns the Boolean itself, so the caller waits for the reply. Keep
			// the key "stypeid" in step with the asynchronous overload above.
			return Invoke<System.Boolean>("CheckStype", new HashObject(new string[] {"stypeid"}, new object[] { stypeid }));
		}
		
	
		/// <summary>
		/// 异步请求PriceTrackEditService的GetMinDiscountByEmployee方法
		/// </summary>
		/// <param name="type">参数type</param>
		/// <param name="etypeid">参数etypeid</param>
		/// <param name="onSuccess">请求成功后执行的代理</param>
		public void GetMinDiscountByEmployee(System.String type, System.String etypeid, WebServiceSucceedEventHandler<System.Decimal> onSuccess)
		{
			// The two keys "type" and "etypeid" pair with the values by position. Reordering only
			// one of the arrays would send each value under the other name.
			Invoke<System.Decimal>("GetMinDiscountByEmployee", new HashObject(new string[] {"type", "etypeid"}, new object[] { type, etypeid }), onSuccess, null);
		}
	
		/// <summary>
		/// 同步请求PriceTrackEditService的GetMinDiscountByEmployee方法
		/// </summary>
		/// <param name="type">参数type</param>
		/// <param name="etypeid">参数etypeid</param>
		/// <returns>服务返回值。</returns>
		public System.Decimal GetMinDiscountByEmployee(System.String type, System.String etypeid)
		{
			// The Decimal result is returned directly rather than through a callback, using the
			// same two keys as the overload above.
			return Invoke<System.Decimal>("GetMinDiscountByEmployee", new HashObject(new string[] {"type", "etypeid"}, new object[] { type, etypeid }));
		}
	    
    }

}
