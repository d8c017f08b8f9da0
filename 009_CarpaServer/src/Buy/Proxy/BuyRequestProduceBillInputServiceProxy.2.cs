/*
 * Proxy that gives PageServiceProxy the buy-request produce-bill input service path and adds no
 * calls.
 */
namespace CarpaServer.Buy.Proxy {
    
    
    public class BuyRequestProduceBillInputServiceProxy : Carpa.Net.PageServiceProxy {
        
        public BuyRequestProduceBillInputServiceProxy() : 
                base("CarpaServer/CarpaServer.Buy.BuyRequestProduceBillInputService.ajax") {
        }
    }
}
