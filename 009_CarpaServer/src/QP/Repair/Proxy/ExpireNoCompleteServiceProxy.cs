/*
 * Proxy for the warranty expiry alert service that only carries its .ajax path and declares no
 * calls.
 */
namespace CarpaServer.QP.Repair.Proxy {
    
    
    /// <summary>
    /// 三包预警自定义业务接口
    /// </summary>
    public class ExpireNoCompleteServiceProxy : Carpa.Net.PageServiceProxy {
        
        public ExpireNoCompleteServiceProxy() : 
                base("CarpaServer/CarpaServer.QP.Repair.ExpireNoCompleteService.ajax") {
        }
    }
}
