/*
 * Client for the ChangeBillEditService. InitBill and SaveBill each send one map and deliver a map
 * to a callback. GetBtypeChanges works the same way and also has a returning form. Each method
 * wraps its whole input under a single key, param or bill.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.vch.Proxy
{
	public class ChangeBillEditServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// The endpoint path uses lowercase vch, matching the namespace declared above rather than
		/// the Vch folder name.
		/// </summary>
		public ChangeBillEditServiceProxy() : base("CarpaServer/CarpaServer.vch.ChangeBillEditService.ajax"){}
		
		public void InitBill(IHashObject param, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			Invoke<IHashObject>("InitBill", new HashObject(new string[]{"param"}, new object[]{param}), onSuccess, null);
		}
		
		public void SaveBill(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			Invoke<IHashObject>("SaveBill", new HashObject(new string[]{"bill"}, new object[]{bill}), onSuccess, null);
		}
		
		public void GetBtypeChanges(IHashObject param, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			Invoke<IHashObject>("GetBtypeChanges", new HashObject(new string[]{"param"}, new object[]{param}), onSuccess, null);
		}
		public IHashObject GetBtypeChanges(IHashObject param)
		{
			return Invoke<IHashObject>("GetBtypeChanges", new HashObject(new string[]{"param"}, new object[]{param}));
		}
	}
}
