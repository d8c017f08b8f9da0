/*
 * Proxy for the full special price viewing page that fetches rule data from the
 * EnoughSpecialPriceShowService ajax endpoint, in both asynchronous and blocking forms.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.PromoForBill.Proxy
{
	/// <summary>
	/// EnoughSpecialPriceShowServiceProxy 满特价查看
	/// </summary>
	public class EnoughSpecialPriceShowServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 要使用的ajax文件
		/// </summary>
		public EnoughSpecialPriceShowServiceProxy() :
			base("CarpaServer/CarpaServer.PromoForBill.EnoughSpecialPriceShowService.ajax")
		{
		}
		
		#region GetRuleData(获取当时的数据)
		/// <summary>
		/// GetRuleData(获取当时的数据)(异步调用)
		/// </summary>
		/// <param name="param">参数</param>
		/// <param name="onSuccess">调用完成后的回调函数</param>
		public void GetRuleData(IHashObject param, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			// Asynchronous form: the whole param object is sent under the key "param", and the
			// IHashObject result goes to onSuccess.
			Invoke<IHashObject>("GetRuleData",
				new HashObject(new string[] { "param" }, param),
				onSuccess);
		}
		
		/// <summary>
		/// GetRuleData(获取当时的数据)(阻塞式调用<路过>)
		/// </summary>
		/// <param name="param">参数</param>
		/// <returns>执行结果</returns>
		public IHashObject GetRuleData(IHashObject param)
		{
			// Blocking form of the same call: the IHashObject is returned to the caller.
			return Invoke<IHashObject>("GetRuleData",
				new HashObject(new string[] { "param" }, param));
		}
		#endregion
		
	}
}
