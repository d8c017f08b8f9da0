/*
 * Proxy for BillKtypeSelectorService offering only a callback form of GetKtypeAll. It forwards the
 * caller's pageParams object unchanged under the key "pageParams" and types the result as an
 * IList.
 */
using Carpa.Collections;
using Carpa.Net;
using System.Collections;

namespace CarpaServer.Common.Proxy
{
    public class BillKtypeSelectorServiceProxy : Carpa.Net.PageServiceProxy
    {
        public BillKtypeSelectorServiceProxy() : base("CarpaServer/CarpaServer.Common.BillKtypeSelectorService.ajax") { }    

		
		public void GetKtypeAll(IHashObject pageParams, WebServiceSucceedEventHandler<IList> onSuccess) {
			
			Invoke<IList>("GetKtypeAll", new HashObject(new string[]{"pageParams"}, new object[]{pageParams}), onSuccess, null);			
		}

	}
}
