/*
 * Binds a client proxy to the SMSShowParamsService path; it adds no calls, so callers rely only on
 * PageServiceProxy.
 */
namespace CarpaServer.Service.Proxy {
    using Carpa;
    using Carpa.Collections;
    using Carpa.Net;


    /// <summary>
    /// Proxy for CarpaServer.Service.Proxy.SMSShowParamsServiceProxy.
    /// </class>
    public class SMSShowParamsServiceProxy : PageServiceProxy {

        public SMSShowParamsServiceProxy() : base("CarpaServer/CarpaServer.Service.SMSShowParamsService.ajax") {
        }
    
    }
    
}
