/*
 * Declares a proxy with no calls of its own; its constructor only supplies one service path.
 */
namespace CarpaServer.Stat.Proxy {
    using Carpa.Net;
    
    
    public class StatTypeLineBaseServiceProxy : Carpa.Net.PageServiceProxy {
        
        public StatTypeLineBaseServiceProxy() : 
                base("CarpaServer/CarpaServer.Stat.StatTypeLineBaseService.ajax") {
        }
    }
}
