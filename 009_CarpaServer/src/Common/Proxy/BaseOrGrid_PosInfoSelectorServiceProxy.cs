/*
 * Client proxy for the BaseOrGrid_PosInfoSelectorService ajax path, offering GetSingleOne in two
 * forms that build the same request.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
	public class BaseOrGrid_PosInfoSelectorServiceProxy : Carpa.Net.PageServiceProxy
	{
		public BaseOrGrid_PosInfoSelectorServiceProxy() : base("CarpaServer/CarpaServer.Common.BaseOrGrid_PosInfoSelectorService.ajax")
		{
		}

		/// <summary>
		/// Callback form: wraps par under the key "par" and delivers the returned hash object to
		/// onSuccess.
		/// </summary>
		public void GetSingleOne(IHashObject par, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			Invoke<IHashObject>("GetSingleOne", new HashObject(new string[]{"par"}, new object[]{par}), onSuccess);
		}

		/// <summary>
		/// Returning form: builds the same "par" request as the callback overload and hands the
		/// hash object straight back to the caller.
		/// </summary>
		public IHashObject GetSingleOne(IHashObject par)
		{
			return Invoke<IHashObject>("GetSingleOne", new HashObject(new string[]{"par"}, new object[]{par}));
		}
	}
}
