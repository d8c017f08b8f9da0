/*
 * Declares a proxy with no calls of its own; its constructor ties it to one service path.
 */
namespace CarpaServer.QP.Base.Proxy {
    using Carpa.Net;
    
    
    public class RepairAutoInfoFilterServiceProxy : Carpa.Net.PageServiceProxy {
        
        public RepairAutoInfoFilterServiceProxy() : 
                base("CarpaServer/CarpaServer.QP.Base.RepairAutoInfoFilterService.ajax") {
        }
    }
}
