/*
 * Proxy for the AssetWorkingConditionListService endpoint. Its two calls,
 * AssetWorkingConditionIsBusy and DoDeleted, take the same single par map and both deliver an int
 * through onSuccess. Neither has a returning overload.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Base;

namespace CarpaServer.Base.Proxy
{
	/// <summary>
	/// 工况情况列表服务
	/// </summary>
	public class AssetWorkingConditionListServiceProxy : PageServiceProxy
	{
		public AssetWorkingConditionListServiceProxy()
			: base("CarpaServer/CarpaServer.Base.AssetWorkingConditionListService.ajax")
		{
		}

		public void AssetWorkingConditionIsBusy(IHashObject par, WebServiceSucceedEventHandler<int> onSuccess)
		{
			Invoke<int>("AssetWorkingConditionIsBusy", new HashObject(new string[1]{"par"}, new object[1]{par}), onSuccess);
		}

		/// <summary>
		/// The payload has the same shape as the call above; only the method name string differs.
		/// </summary>
		public void DoDeleted(IHashObject par, WebServiceSucceedEventHandler<int> onSuccess)
		{
			Invoke<int>("DoDeleted", new HashObject(new string[1]{"par"}, new object[1]{par}), onSuccess);
		}

	}
}
