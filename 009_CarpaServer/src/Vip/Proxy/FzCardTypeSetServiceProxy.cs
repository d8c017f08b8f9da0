/*
 * Proxy for FzCardTypeSetService with one asynchronous call, SaveData, that sends one IHashObject
 * and four lists and reports an Int32 to the callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Vip.Proxy
{
	/// <summary>
	/// FzCardTypeSetService 的服务代理类
	/// </summary>
	public class FzCardTypeSetServiceProxy : PageServiceProxy {
	
		/// <summary>
		/// 构造FzCardTypeSetService服务的代理
		/// </summary>
		public FzCardTypeSetServiceProxy() :base("CarpaServer/CarpaServer.Vip.FzCardTypeSetService.ajax") {
		}
		
		/// <summary>
		/// 调用远程服务函数
		/// <param name="data">数据参数</param>
		/// <param name="moneyList">数据参数</param>
		/// <param name="ptypeList">数据参数</param>
		/// <param name="SelPermitsBranchId">数据参数</param>
		/// <param name="EditSelBranchId">数据参数</param>
		/// <param name="onSuccess">异步回调的函数</param>
		public void SaveData(Carpa.Collections.IHashObject data, System.Collections.IList moneyList, System.Collections.IList ptypeList, System.Collections.IList SelPermitsBranchId, System.Collections.IList EditSelBranchId, Carpa.Net.WebServiceSucceedEventHandler<System.Int32> onSuccess) {
			// Five keys pair with five values by index. The four arguments after data are all
			// IList, so swapping two at a call site still compiles and sends them under the wrong
			// keys.
			Carpa.Collections.HashObject invokeParams = new Carpa.Collections.HashObject(new string[]{"data", "moneyList", "ptypeList", "SelPermitsBranchId", "EditSelBranchId"}, new object[]{data, moneyList, ptypeList, SelPermitsBranchId, EditSelBranchId});
			base.Invoke("SaveData", invokeParams, onSuccess);
		}
	}
}
