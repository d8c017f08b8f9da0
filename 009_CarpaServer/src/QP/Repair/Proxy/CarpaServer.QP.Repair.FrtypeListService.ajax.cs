/*
 * Calls the remote FrtypeListService. DelBaseInfo and CheckBaseInfo each come in a callback form
 * and a blocking form, and both forms send identical method names and payloads.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.QP.Repair.Proxy
{
	public class FrtypeListServiceProxy : PageServiceProxy
	{
		public FrtypeListServiceProxy()  : base("CarpaServer/CarpaServer.QP.Repair.FrtypeListService.ajax")
		{
		}

		public void DelBaseInfo(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			var method = "DelBaseInfo";
			base.Invoke<bool>(method, new HashObject(new []{"data"}, new object[]{data}), onSuccess, null);
		}
		/// <summary>
		/// Blocking form; it returns the bool from Invoke directly instead of delivering it to
		/// onSuccess.
		/// </summary>
		public bool DelBaseInfo(IHashObject data)
		{
			var method = "DelBaseInfo";
			return base.Invoke<bool>(method, new HashObject(new []{"data"}, new object[]{data}));
		}
		/// <summary>
		/// Only the single string typeid is sent, under the key "typeid".
		/// </summary>
		public void CheckBaseInfo(string typeid, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			var method = "CheckBaseInfo";
			base.Invoke<bool>(method, new HashObject(new []{"typeid"}, new object[]{typeid}), onSuccess, null);
		}
		/// <summary>
		/// Synchronous counterpart; it builds the same one-key payload as the callback version
		/// above.
		/// </summary>
		public bool CheckBaseInfo(string typeid)
		{
			var method = "CheckBaseInfo";
			return base.Invoke<bool>(method, new HashObject(new []{"typeid"}, new object[]{typeid}));
		}
	}
}
