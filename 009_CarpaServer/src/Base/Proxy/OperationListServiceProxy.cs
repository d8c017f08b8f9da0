/*
 * Proxy for OperationListService that packs each call's arguments into a HashObject keyed by name
 * and hands it, with the remote method name, to the inherited Invoke along with the callback. All
 * three calls are asynchronous only. BranchSelect yields an IHashObject, OperationRemove yields an
 * Int32, and OperationSelect uses the non-generic handler with no typed result.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Base.Proxy
{
	/// <summary>
	/// OperationListService 的服务代理类
	/// </summary>
	public class OperationListServiceProxy : PageServiceProxy {
	
		/// <summary>
		/// 构造OperationListService服务的代理
		/// </summary>
		public OperationListServiceProxy() :base("CarpaServer/CarpaServer.Base.OperationListService.ajax") {
		}
		
		/// <summary>
		/// 调用远程服务函数
		/// <param name="branchID">数据参数</param>
		/// <param name="onSuccess">异步回调的函数</param>
		public void BranchSelect(System.String branchID, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			Carpa.Collections.HashObject invokeParams = new Carpa.Collections.HashObject(new string[]{"branchID"}, new object[]{branchID});
			base.Invoke("BranchSelect", invokeParams, onSuccess);
		}
		
		/// <summary>
		/// 调用远程服务函数
		/// <param name="operSendObj">数据参数</param>
		/// <param name="onSuccess">异步回调的函数</param>
		public void OperationRemove(Carpa.Collections.IHashObject operSendObj, Carpa.Net.WebServiceSucceedEventHandler<System.Int32> onSuccess) {
			// The whole operSendObj travels as one value under a single key rather than being
			// spread into separate parameters.
			Carpa.Collections.HashObject invokeParams = new Carpa.Collections.HashObject(new string[]{"operSendObj"}, new object[]{operSendObj});
			base.Invoke("OperationRemove", invokeParams, onSuccess);
		}
		
		/// <summary>
		/// 调用远程服务函数
		/// <param name="branchID">数据参数</param>
		/// <param name="opType">数据参数</param>
		/// <param name="onSuccess">异步回调的函数</param>
		public void OperationSelect(System.String branchID, System.Int32 opType, Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
			// Keys and values pair by array index, so reordering one array without the other would
			// put the branchID string under opType and the Int32 under branchID.
			Carpa.Collections.HashObject invokeParams = new Carpa.Collections.HashObject(new string[]{"branchID", "opType"}, new object[]{branchID, opType});
			base.Invoke("OperationSelect", invokeParams, onSuccess);
		}
	}
}
