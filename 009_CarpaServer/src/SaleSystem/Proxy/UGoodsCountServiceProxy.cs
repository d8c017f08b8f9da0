/*
 * Points PageServiceProxy at CarpaServer.SaleSystem.UGoodsCountService.ajax and declares nothing
 * beyond the constructor.
 */
namespace CarpaServer.SaleSystem.Proxy {
    using Carpa.Net;
    using Carpa.Collections;
    
    
    public class UGoodsCountServiceProxy : Carpa.Net.PageServiceProxy {
        
        public UGoodsCountServiceProxy() : 
                base("CarpaServer/CarpaServer.SaleSystem.UGoodsCountService.ajax") {
        }
    }
}
