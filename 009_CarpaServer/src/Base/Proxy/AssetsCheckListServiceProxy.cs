/*
 * Wraps three remote calls, Reset, DeleteBill and CheckBill, on the AssetsCheckListService ajax
 * path, each sending one data object under the key "data" with a typed success handler.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Base.Proxy
{
	public class AssetsCheckListServiceProxy : PageServiceProxy
	{
		public AssetsCheckListServiceProxy() : base("CarpaServer/CarpaServer.Base.AssetsCheckListService.ajax")
		{}
		public void Reset(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// None of these methods has a returning overload; each handler's type argument fixes
			// the expected result type, which is bool here.
			Invoke("Reset", new HashObject(new string[]{"data"}, new object[]{data}), onSuccess);
			
		}
		public void DeleteBill(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Invoke("DeleteBill", new HashObject(new string[]{"data"}, new object[]{data}), onSuccess);
			
		}
		public void CheckBill(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			Invoke("CheckBill", new HashObject(new string[]{"data"}, new object[]{data}), onSuccess);
			
		}
	}
}
