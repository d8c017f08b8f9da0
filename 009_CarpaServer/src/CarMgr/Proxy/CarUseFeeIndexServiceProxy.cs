/*
 * Client-side proxy that forwards car usage fee page calls to the CarUseFeeIndexService ajax
 * endpoint. The endpoint path goes to the MoneyBillServiceProxy base constructor, so this class
 * extends the money-bill proxy rather than PageServiceProxy. Each method sends the remote
 * operation name as a string and packs its argument into a HashObject keyed by the parameter name.
 */
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.CarMgr.Proxy
{
	/// <summary>
	/// CarUseFeeIndexServiceProxy 车辆使用费用
	/// </summary>
	public class CarUseFeeIndexServiceProxy : CarpaServer.Vch.Proxy.MoneyBillServiceProxy
	{
		/// <summary>
		/// 要使用的ajax文件
		/// </summary>
		public CarUseFeeIndexServiceProxy() :
			base("CarpaServer/CarpaServer.CarMgr.CarUseFeeIndexService.ajax")
		{
		}
		
		#region SelectCar(费用类型)
		/// <summary>
		/// SelectCar(费用类型)(异步调用)
		/// </summary>
		/// <param name="platenumber">车牌号码</param>
		/// <param name="onSuccess">调用完成后的回调函数</param>
		public void SelectCar(string platenumber, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			// The plate number is sent under the key "platenumber", and the IList result arrives
			// only through onSuccess.
			Invoke<IList>("SelectCar",
				new HashObject(new string[] { "platenumber" }, platenumber),
				onSuccess);
		}
		#endregion
		
		#region SelectFeeType(费用类型)
		/// <summary>
		/// SelectFeeType(费用类型)(异步调用)
		/// </summary>
		/// <param name="filter">查询条件</param>
		/// <param name="onSuccess">调用完成后的回调函数</param>
		public void SelectFeeType(string filter, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			// Asynchronous form: the method returns at once and the IList is handed to onSuccess.
			Invoke<IList>("SelectFeeType",
				new HashObject(new string[] { "filter" }, filter),
				onSuccess);
		}
		
		/// <summary>
		/// SelectFeeType(费用类型)(阻塞式调用<路过>)
		/// </summary>
		/// <param name="filter">查询条件</param>
		/// <returns>执行结果</returns>
		public IList SelectFeeType(string filter)
		{
			// Blocking form of the same "SelectFeeType" call: the caller waits and gets the IList
			// back directly.
			return Invoke<IList>("SelectFeeType",
				new HashObject(new string[] { "filter" }, filter));
		}
		#endregion
		
	}
}
