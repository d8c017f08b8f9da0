/*
 * Client-side proxy that binds to its server endpoint path and declares no remote calls.
 */
namespace CarpaServer.QP.Pose.Proxy {
    using Carpa.Net;
    
    
    public class PosStoreSaleInputServiceProxy : PageServiceProxy {
        
        public PosStoreSaleInputServiceProxy() : 
                base("CarpaServer/CarpaServer.QP.Pose.PosStoreSaleInputService.ajax") {
        }
    }
}
