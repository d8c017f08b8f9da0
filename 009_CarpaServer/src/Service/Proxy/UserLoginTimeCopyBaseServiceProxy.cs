/*
 * Proxy for the UserLoginTimeCopyBase service with one callback-only Save operation.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Service.Proxy {
    /// <summary>
    /// http://localhost:8081/CarpaServer/CarpaServer.Service.UserLoginTimeCopyBaseService.ajax
    /// </summary>
    public class UserLoginTimeCopyBaseServiceProxy : PageServiceProxy {
        public UserLoginTimeCopyBaseServiceProxy() : base("CarpaServer/CarpaServer.Service.UserLoginTimeCopyBaseService.ajax") { }
        
		public void Save(IHashObject data,WebServiceSucceedEventHandler onSuccess) {
			// Sends data under the key data through the non-generic Invoke, so onSuccess signals
			// completion without a typed result.
			this.Invoke("Save", new HashObject(new []{"data"},new object[]{data}) , onSuccess, null);
		}
    }
}
