/*
 * Client-side proxy bound to one server endpoint path; it declares no remote calls of its own.
 */
namespace CarpaServer.Base.Proxy {
    using Carpa.Net;
    
    public class UnitConvertSetServiceProxy : PageServiceProxy {
        
        public UnitConvertSetServiceProxy() : 
                base("CarpaServer/CarpaServer.Base.UnitConvertSetService.ajax") {
        }
    }
}
