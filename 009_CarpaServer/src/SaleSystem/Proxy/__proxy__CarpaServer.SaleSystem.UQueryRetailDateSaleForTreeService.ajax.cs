namespace CarpaServer.SaleSystem.Proxy {
    using Carpa.DataAccess;
    using Carpa.Net;
    using Carpa.Runtime;
    using Carpa.Collections;
    
    
    /// <summary>
    /// Proxy that only binds the service path.
    /// </summary>
    public class UQueryRetailDateSaleForTreeServiceProxy : Carpa.Net.PageServiceProxy {
        
        public UQueryRetailDateSaleForTreeServiceProxy() : 
                base("CarpaServer/CarpaServer.SaleSystem.UQueryRetailDateSaleForTreeService.ajax") {
        }
    }
}
