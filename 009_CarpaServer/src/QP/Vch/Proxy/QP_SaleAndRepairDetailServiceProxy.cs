/*
 * Proxy for the sale and repair detail service that carries only its path and declares no calls.
 */
namespace CarpaServer.QP.Vch.Proxy {
    
    
    public class QP_SaleAndRepairDetailServiceProxy : Carpa.Net.PageServiceProxy {
        
        public QP_SaleAndRepairDetailServiceProxy() : 
                base("CarpaServer/CarpaServer.QP.Vch.QP_SaleAndRepairDetailService.ajax") {
        }
    }
}
