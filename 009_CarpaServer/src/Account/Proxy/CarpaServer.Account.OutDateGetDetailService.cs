/*
 * Forwards one remote call, StopGatheringBill, to the address given to PageServiceProxy. It sends
 * a bill ID, a numeric type flag, a bill type and a detail ID, and passes an int to the callback
 * on success.
 */
using System;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Account.Proxy
{
	/// <summary>
	/// CarpaServer.Account.OutDateGetDetailService远程代理类
	/// </summary>
	public class OutDateGetDetailServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 接口地址：CarpaServer/CarpaServer.Account.OutDateGetDetailService.ajax
		/// </summary>
		public OutDateGetDetailServiceProxy() : base("CarpaServer/CarpaServer.Account.OutDateGetDetailService.ajax")
		{
		}
		
		/// <summary>
		/// 方法：StopGatheringBill
		/// 调用方式：异步回调
		/// </summary>
		/// <param name="nbillid">单据ID</param>
		/// <param name="dtype">类型1为收款类型0为付款类型</param>
		/// <param name="billtype">单据类型SCK,YFKD</param>
		/// <param name="detailId">明细ID</param>
		/// <param name="onSuccess">方法成功返回调用的处理程序</param>
		public void StopGatheringBill(String nbillid,int dtype,String billtype,int detailId,WebServiceSucceedEventHandler<int> onSuccess)
		{
			// The four keys and four values line up by index; dtype and detailId go in as boxed
			// ints.
			string[] names = { "nbillid", "dtype", "billtype", "detailId" };
			object[] values = { nbillid, dtype, billtype, detailId };
			Invoke<int>("StopGatheringBill", new HashObject(names, values), onSuccess, null);
		}	}
}
