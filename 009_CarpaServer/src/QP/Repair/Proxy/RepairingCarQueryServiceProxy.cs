/*
 * Proxy for the in-repair car query service, passing its path to PageServiceProxy and declaring no
 * calls.
 */
namespace CarpaServer.QP.Repair.Proxy {
    
    
    /// <summary>
    /// 在修车查询 业务接口
    /// </summary>
    public class RepairingCarQueryServiceProxy : Carpa.Net.PageServiceProxy {
        
        public RepairingCarQueryServiceProxy() : 
                base("CarpaServer/CarpaServer.QP.Repair.RepairingCarQueryService.ajax") {
        }
    }
}
