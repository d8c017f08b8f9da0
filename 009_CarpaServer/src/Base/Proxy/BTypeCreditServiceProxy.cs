/*
 * Sends a Save request carrying one data object to a remote ajax service path through the
 * inherited Invoke.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    public class BTypeCreditServiceProxy : PageServiceProxy
    {
        public BTypeCreditServiceProxy() : base("CarpaServer/CarpaServer.Base.BTypeCreditService.ajax") { }
    
        public void Save(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            // The argument is wrapped under the single key "data", and the int result is handed to
            // onSuccess.
            this.Invoke<int>("Save", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess, (WebServiceFailedEventHandler)null);
        }
    }
}
