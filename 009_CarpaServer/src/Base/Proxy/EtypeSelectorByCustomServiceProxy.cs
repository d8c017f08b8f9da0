/*
 * Client-side proxy for the EtypeSelectorByCustomService path with one remote operation,
 * GetSingleOne, in two forms. One form passes a success callback to Invoke, and the other returns
 * Invoke's IHashObject result directly. Both forms put str under the key "str".
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    public class EtypeSelectorByCustomServiceProxy : Carpa.Net.PageServiceProxy
    {
        public EtypeSelectorByCustomServiceProxy() : base("CarpaServer/CarpaServer.Base.EtypeSelectorByCustomService.ajax") { }    

		
		public void GetSingleOne(string str, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			
			Invoke<IHashObject>("GetSingleOne", new HashObject(new string[]{"str"}, new object[]{str}), onSuccess, null);			
		}

        public IHashObject GetSingleOne(string str) {
			
			return Invoke<IHashObject>("GetSingleOne", new HashObject(new string[]{"str"}, new object[]{str}));
        }

	}
}
