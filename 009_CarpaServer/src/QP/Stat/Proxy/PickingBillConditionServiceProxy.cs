/*
 * Proxy holding the picking bill condition service path for the stat pages, with no calls
 * declared.
 */
namespace CarpaServer.QP.Stat.Proxy {
    
    
    /// <summary>
    /// PickingBillConditionService业务接口
    /// </summary>
    public class PickingBillConditionServiceProxy : Carpa.Net.PageServiceProxy {
        
        public PickingBillConditionServiceProxy() : 
                base("CarpaServer/CarpaServer.QP.Stat.PickingBillConditionService.ajax") {
        }
    }
}
