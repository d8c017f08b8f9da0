/*
 * Proxy for Te_BankSelectorService exposing doFilter twice: one form passes onSuccess to Invoke
 * and the other returns Invoke's IList result. Both forms send the caller's obj under the key
 * "obj".
 */
using Carpa.Collections;
using Carpa.Net;
using System.Collections;

namespace CarpaServer.Common.Proxy
{
    public class Te_BankSelectorServiceProxy : Carpa.Net.PageServiceProxy
    {
        public Te_BankSelectorServiceProxy() : base("CarpaServer/CarpaServer.Common.Te_BankSelectorService.ajax") { }    

		
		public void doFilter(IHashObject obj, WebServiceSucceedEventHandler<IList> onSuccess) {
			
			Invoke<IList>("doFilter", new HashObject(new string[]{"obj"}, new object[]{obj}), onSuccess, null);			
		}

        public IList doFilter(IHashObject obj) {
			
			return Invoke<IList>("doFilter", new HashObject(new string[]{"obj"}, new object[]{obj}));
        }

	}
}
