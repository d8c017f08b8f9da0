/*
 * Binds PageServiceProxy to CarpaServer.SaleSystem.UQueryRetailDateSaleForTreeService.ajax. The
 * class has nothing beyond this constructor.
 */
namespace CarpaServer.SaleSystem.Proxy {
    using Carpa.Net;
    using Carpa.Collections;
    
    
    public class UQueryRetailDateSaleForTreeServiceProxy : Carpa.Net.PageServiceProxy {
        
        public UQueryRetailDateSaleForTreeServiceProxy() : 
                base("CarpaServer/CarpaServer.SaleSystem.UQueryRetailDateSaleForTreeService.ajax") {
        }
    }
}
