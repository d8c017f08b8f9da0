/*
 * Client proxy bound to the BuyOrderToBillInputService ajax path, declaring no calls.
 */
namespace CarpaServer.Buy.Proxy {
    

    public class BuyOrderToBillInputServiceProxy:Carpa.Net.PageServiceProxy {
        public BuyOrderToBillInputServiceProxy()
            : base("CarpaServer/CarpaServer.Buy.BuyOrderToBillInputService.ajax") {
        }
    }
}
