/*
 * Proxy for SalePtypeOrderDetailService offering one asynchronous call, GetOperationList. It has
 * the same signature and packing as the call in SaleBtypeOrderServiceProxy but targets a different
 * service address.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.SaleSystem.Proxy
{
	/// <summary>
	/// SalePtypeOrderDetailService 的服务代理类
	/// </summary>
	public class SalePtypeOrderDetailServiceProxy : PageServiceProxy {
	
		/// <summary>
		/// 构造SalePtypeOrderDetailService服务的代理
		/// </summary>
		public SalePtypeOrderDetailServiceProxy() :base("CarpaServer/CarpaServer.SaleSystem.SalePtypeOrderDetailService.ajax") {
		}
		
		/// <summary>
		/// 调用远程服务函数
		/// <param name="opType">数据参数</param>
		/// <param name="branchId">数据参数</param>
		/// <param name="onSuccess">异步回调的函数</param>
		public void GetOperationList(System.Int32 opType, System.String branchId, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
			// The keys opType and branchId pair with their values by index, and opType is passed
			// as an Int32 rather than as text.
			Carpa.Collections.HashObject invokeParams = new Carpa.Collections.HashObject(new string[]{"opType", "branchId"}, new object[]{opType, branchId});
			base.Invoke("GetOperationList", invokeParams, onSuccess);
		}
	}
}
