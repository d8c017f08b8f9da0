/*
 * Extends GoodsBillServiceProxy with the repair-send bill service path and adds two calls. Each
 * call has an asynchronous form that hands the reply to onSuccess and a synchronous form that
 * returns it. LoadReceiveReGetBillCode sends a bill hash and gets a hash back, and GetErrDes sends
 * a hash under the key "filterStr" and gets a list back.
 */
using System.Collections.Generic;
using Carpa.Net;
using System.Collections;
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy
{
    /// <summary>
    /// 表示返修单代理服务调用类。
    /// </summary>
    public class RepairSendBillServiceProxy : CarpaServer.Vch.Proxy.GoodsBillServiceProxy
    {
        /// <summary>
		/// 表示返修单代理服务调用类。
		/// </summary>
        public RepairSendBillServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.RepairSendBillService.ajax")
		{
			
		}
		
		
	
		/// <summary>
		/// 异步请求RepairSendBillService的LoadReceiveReGetBillCode方法
		/// </summary>
		/// <param name="bill">参数bill</param>
		/// <param name="onSuccess">请求成功后执行的代理</param>
		public void LoadReceiveReGetBillCode(IHashObject bill, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			// The bill hash is nested under the single key "bill".
			Invoke<IHashObject>("LoadReceiveReGetBillCode", new HashObject(new string[] {"bill"}, new object[] { bill }), onSuccess, null);
		}
	
		/// <summary>
		/// 同步请求RepairSendBillService的LoadReceiveReGetBillCode方法
		/// </summary>
		/// <param name="bill">参数bill</param>
		/// <returns>服务返回值。</returns>
		public IHashObject LoadReceiveReGetBillCode(IHashObject bill)
		{
			// Returns the IHashObject directly and must keep the key "bill" in step with the
			// asynchronous overload.
			return Invoke<IHashObject>("LoadReceiveReGetBillCode", new HashObject(new string[] {"bill"}, new object[] { bill }));
		}
		
	
		/// <summary>
		/// 异步请求RepairSendBillService的GetErrDes方法
		/// </summary>
		/// <param name="filterStr">参数filterStr</param>
		/// <param name="onSuccess">请求成功后执行的代理</param>
		public void GetErrDes(IHashObject filterStr, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			// filterStr is typed IHashObject here and is sent as that hash under the key
			// "filterStr".
			Invoke<IList>("GetErrDes", new HashObject(new string[] {"filterStr"}, new object[] { filterStr }), onSuccess, null);
		}
	
		/// <summary>
		/// 同步请求RepairSendBillService的GetErrDes方法
		/// </summary>
		/// <param name="filterStr">参数filterStr</param>
		/// <returns>服务返回值。</returns>
		public IList GetErrDes(IHashObject filterStr)
		{
			// Returns the IList directly and shares its key with the asynchronous GetErrDes.
			return Invoke<IList>("GetErrDes", new HashObject(new string[] {"filterStr"}, new object[] { filterStr }));
		}
	    
    }

}
