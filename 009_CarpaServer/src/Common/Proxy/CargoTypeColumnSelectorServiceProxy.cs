/*
 * Proxy for CargoTypeColumnSelectorService with GetSingleOne in callback and direct-return forms.
 * Both forms build the same request, with the par object under the key "par".
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
    public class CargoTypeColumnSelectorServiceProxy : Carpa.Net.PageServiceProxy
    {
        public CargoTypeColumnSelectorServiceProxy() : base("CarpaServer/CarpaServer.Common.CargoTypeColumnSelectorService.ajax") { }    

		
		public void GetSingleOne(IHashObject par, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			
			Invoke<IHashObject>("GetSingleOne", new HashObject(new string[]{"par"}, new object[]{par}), onSuccess, null);			
		}

        /// <summary>
        /// This direct-return overload hands Invoke's IHashObject result back to the caller instead
        /// of passing a handler.
        /// </summary>
        public IHashObject GetSingleOne(IHashObject par) {
			
			return Invoke<IHashObject>("GetSingleOne", new HashObject(new string[]{"par"}, new object[]{par}));
        }

	}
}
