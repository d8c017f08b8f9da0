/*
 * Binds PageServiceProxy to the Buy LoadInGoodsDetailForListService.ajax address. The class
 * declares nothing beyond that constructor.
 */
namespace CarpaServer.Buy.Proxy {
    using Carpa.Net;
    using Carpa.Collections;
    
    
    public class LoadInGoodsDetailForListServiceProxy : Carpa.Net.PageServiceProxy {
        
        public LoadInGoodsDetailForListServiceProxy() : 
                base("CarpaServer/CarpaServer.Buy.LoadInGoodsDetailForListService.ajax") {
        }
    }
}
