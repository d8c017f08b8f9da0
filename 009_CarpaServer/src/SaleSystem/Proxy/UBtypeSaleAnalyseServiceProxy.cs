/*
 * Proxy for UBtypeSaleAnalyseService with one asynchronous GetOperationList call that returns an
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
	/// UBtypeSaleAnalyseService 的服务代理类
	/// </summary>
	public class UBtypeSaleAnalyseServiceProxy : PageServiceProxy {
	
		/// <summary>
		/// 构造UBtypeSaleAnalyseService服务的代理
		/// </summary>
		public UBtypeSaleAnalyseServiceProxy() :base("CarpaServer/CarpaServer.SaleSystem.UBtypeSaleAnalyseService.ajax") {
		}
		
		/// <summary>
		/// 调用远程服务函数
		/// <param name="opType">数据参数</param>
		/// <param name="branchId">数据参数</param>
		/// <param name="onSuccess">异步回调的函数</param>
		public void GetOperationList(System.String opType, System.String branchId, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
			// Unlike the sibling GetOperationList proxies, opType is a String here, so a string
			// rather than an Int32 is placed under the same key name.
			Carpa.Collections.HashObject invokeParams = new Carpa.Collections.HashObject(new string[]{"opType", "branchId"}, new object[]{opType, branchId});
			base.Invoke("GetOperationList", invokeParams, onSuccess);
		}
	}
}
