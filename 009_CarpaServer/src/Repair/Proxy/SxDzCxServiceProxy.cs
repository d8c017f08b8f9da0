/*
 * A proxy with no methods; its constructor only supplies the service path.
 */
namespace CarpaServer.Repair.Proxy {
    using Carpa.Net;
    
    
    public class SxDzCxServiceProxy : Carpa.Net.PageServiceProxy {
        
        public SxDzCxServiceProxy() : 
                base("CarpaServer/CarpaServer.Repair.SxDzCxService.ajax") {
        }
    }
}
