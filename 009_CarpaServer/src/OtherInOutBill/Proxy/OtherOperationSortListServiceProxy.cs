/*
 * Exposes Delete for the operation-sort list service, which sends the object under "obj" and
 * passes the int reply to onSuccess.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.OtherInOutBill.Proxy
{
    public class OtherOperationSortListServiceProxy:PageServiceProxy
    {
    	public OtherOperationSortListServiceProxy() : base("CarpaServer/CarpaServer.OtherInOutBill.OtherOperationSortListService.ajax") {}
        
        
        
        
		public void Delete(Carpa.Collections.IHashObject obj,
			Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
			Invoke<int>("Delete",
				new Carpa.Collections.HashObject(new string[]{"obj"},new object[]{obj}),
				onSuccess,
				null);
		}
    }
}
