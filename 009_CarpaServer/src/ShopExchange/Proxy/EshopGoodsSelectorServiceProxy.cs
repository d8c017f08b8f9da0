/*
 * Proxy for the online goods selector service; it only passes its .ajax path to PageServiceProxy.
 */
namespace CarpaServer.ShopExchange.Proxy {
    
    
    /// <summary>
    /// 网络商品选择业务接口
    /// </summary>
    public class EshopGoodsSelectorServiceProxy : Carpa.Net.PageServiceProxy {
        
        public EshopGoodsSelectorServiceProxy() : 
                base("CarpaServer/CarpaServer.ShopExchange.EshopGoodsSelectorService.ajax") {
        }
    }
}
