/*
 * Client-side proxy with one call, GetRes. It sends an IHashObject named pars and delivers an
 * IList result to a callback.
 */
namespace CarpaServer.Service.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    using System.Collections;
    
    
    public class SMSShowSendInfoServiceProxy : PageServiceProxy {
        
        public SMSShowSendInfoServiceProxy() : 
                base("CarpaServer/CarpaServer.Service.SMSShowSendInfoService.ajax") {
        }
        
        public void GetRes(IHashObject pars, WebServiceSucceedEventHandler<IList> onSuccess) {
            this.Invoke("GetRes", new string[] {
                        "pars"}, new object[] {
                        pars}, onSuccess);
        }
    }
}
