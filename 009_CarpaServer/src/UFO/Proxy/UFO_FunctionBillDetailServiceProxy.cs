/*
 * Binds a client proxy to the UFO_FunctionBillDetailService path; it declares no methods, so
 * callers use only what PageServiceProxy provides.
 */
namespace CarpaServer.UFO.Proxy {
    using Carpa;
    using Carpa.Collections;
    using Carpa.Net;


    /// <summary>
    /// Proxy for CarpaServer.UFO.Proxy.UFO_FunctionBillDetailServiceProxy.
    /// </class>
    public class UFO_FunctionBillDetailServiceProxy : PageServiceProxy {

        public UFO_FunctionBillDetailServiceProxy() : base("CarpaServer/CarpaServer.UFO.UFO_FunctionBillDetailService.ajax") {
        }
    
    }
    
}
