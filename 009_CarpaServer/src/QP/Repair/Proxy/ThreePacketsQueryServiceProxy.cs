/*
 * Proxy for the three-guarantee period query service; it carries its .ajax path and declares no
 * calls.
 */
namespace CarpaServer.QP.Repair.Proxy {
    
    
    /// <summary>
    /// 三包期查询业务接口
    /// </summary>
    public class ThreePacketsQueryServiceProxy : Carpa.Net.PageServiceProxy {
        
        public ThreePacketsQueryServiceProxy() : 
                base("CarpaServer/CarpaServer.QP.Repair.ThreePacketsQueryService.ajax") {
        }
    }
}
