/*
 * Wraps remote calls on the ItemClassifyEditService ajax path: EditItem and CheckFullnameExists
 * take one data object and report a bool to their handler, and CheckItem has both a handler form
 * and a returning form.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Base.Proxy
{
	public class ItemClassifyEditServiceProxy : PageServiceProxy
	{
		public ItemClassifyEditServiceProxy() : base("CarpaServer/CarpaServer.Base.ItemClassifyEditService.ajax")
		{}
		public void EditItem(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Invoke("EditItem", new HashObject(new string[]{"data"}, new object[]{data}), onSuccess);
			
		}
		public void CheckFullnameExists(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Invoke("CheckFullnameExists", new HashObject(new string[]{"data"}, new object[]{data}), onSuccess);
			
		}
		public void CheckItem(string typeid, string stypeid, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Invoke("CheckItem", new HashObject(new string[]{"typeid","stypeid"}, new object[]{typeid,stypeid}), onSuccess);
			
		}
		public bool CheckItem(string typeid, string stypeid)
		{
			// Calls Invoke<bool> and returns its value, so the caller gets the check result
			// directly instead of through a handler.
			return Invoke<bool>("CheckItem", new HashObject(new string[]{"typeid","stypeid"}, new object[]{typeid,stypeid}));
			
		}
	}
}
