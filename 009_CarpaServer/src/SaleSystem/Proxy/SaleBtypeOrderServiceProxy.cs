/*
 * Proxy for SaleBtypeOrderService with a single asynchronous GetOperationList call that returns an
 * IList through the callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.SaleSystem.Proxy
{
	/// <summary>
	/// SaleBtypeOrderService 的服务代理类
	/// </summary>
	public class SaleBtypeOrderServiceProxy : PageServiceProxy {
	
		/// <summary>
		/// 构造SaleBtypeOrderService服务的代理
		/// </summary>
		public SaleBtypeOrderServiceProxy() :base("CarpaServer/CarpaServer.SaleSystem.SaleBtypeOrderService.ajax") {
		}
		
		/// <summary>
		/// 调用远程服务函数
		/// <param name="opType">数据参数</param>
		/// <param name="branchId">数据参数</param>
		/// <param name="onSuccess">异步回调的函数</param>
		public void GetOperationList(System.Int32 opType, System.String branchId, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
			// Here opType is an Int32 and is boxed into the object array. The same-named call on
			// UBtypeSaleAnalyseServiceProxy takes a string instead, so the two cannot be swapped
			// at call sites.
			Carpa.Collections.HashObject invokeParams = new Carpa.Collections.HashObject(new string[]{"opType", "branchId"}, new object[]{opType, branchId});
			base.Invoke("GetOperationList", invokeParams, onSuccess);
		}
	}
}
