/*
 * Client proxy bound to the PosGongGaoSelectorService ajax path, declaring no calls.
 */
namespace CarpaServer.Common.Proxy {
    

    public class PosGongGaoSelectorServiceProxy:Carpa.Net.PageServiceProxy {
        public PosGongGaoSelectorServiceProxy()
            : base("CarpaServer/CarpaServer.Common.PosGongGaoSelectorService.ajax") {
        }
    }
}
