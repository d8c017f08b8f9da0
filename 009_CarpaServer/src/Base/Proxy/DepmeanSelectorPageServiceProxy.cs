/*
 * Client proxy bound to the DepmeanSelectorPageService ajax path, declaring no calls.
 */
namespace CarpaServer.Base.Proxy {
    

    public class DepmeanSelectorPageServiceProxy:Carpa.Net.PageServiceProxy {
        public DepmeanSelectorPageServiceProxy()
            : base("CarpaServer/CarpaServer.Base.DepmeanSelectorPageService.ajax") {
        }
    }
}
