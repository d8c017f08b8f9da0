/*
 * Client for the remote service at the address given to PageServiceProxy, with two asynchronous
 * calls, AddData and DelStandard. Each sends one IHashObject under the key obj and receives an
 * IList in the callback. Neither method waits for the reply; the result arrives only through
 * onSuccess.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Advantage.Proxy
{
	/// <summary>
	/// CarpaServer.Advantage.AdvantageSetEditService远程代理类
	/// </summary>
	public class AdvantageSetEditServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 接口地址：CarpaServer/CarpaServer.Advantage.AdvantageSetEditService.ajax
		/// </summary>
		public AdvantageSetEditServiceProxy() : base("CarpaServer/CarpaServer.Advantage.AdvantageSetEditService.ajax")
		{
		}
		
		/// <summary>
		/// 方法：AddData
		/// 调用方式：异步回调
		/// </summary>
		/// <param name="obj">行数据</param>
		/// <param name="onSuccess">方法成功返回调用的处理程序</param>
		public void AddData(IHashObject obj,WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			string[] names = { "obj" };
			object[] values = { obj };
			Invoke<System.Collections.IList>("AddData", new HashObject(names, values), onSuccess, null);
		}	
		/// <summary>
		/// 方法：DelStandard
		/// 调用方式：异步回调
		/// </summary>
		/// <param name="obj">obj</param>
		/// <param name="onSuccess">方法成功返回调用的处理程序</param>
		public void DelStandard(IHashObject obj,WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			// The argument packing is the same as in AddData; only the method name string passed
			// to Invoke differs.
			string[] names = { "obj" };
			object[] values = { obj };
			Invoke<System.Collections.IList>("DelStandard", new HashObject(names, values), onSuccess, null);
		}	}
}
