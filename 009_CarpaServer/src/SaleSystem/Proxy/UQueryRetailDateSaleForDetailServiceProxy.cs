/*
 * Binds PageServiceProxy to CarpaServer.SaleSystem.UQueryRetailDateSaleForDetailService.ajax. The
 * class has nothing beyond this constructor.
 */
namespace CarpaServer.SaleSystem.Proxy {
    using Carpa.Net;
    using Carpa.Collections;
    
    
    public class UQueryRetailDateSaleForDetailServiceProxy : Carpa.Net.PageServiceProxy {
        
        public UQueryRetailDateSaleForDetailServiceProxy() : 
                base("CarpaServer/CarpaServer.SaleSystem.UQueryRetailDateSaleForDetailService.ajax") {
        }
    }
}
