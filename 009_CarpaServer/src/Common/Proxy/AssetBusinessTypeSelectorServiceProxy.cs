/*
 * Client proxy bound to the AssetBusinessTypeSelectorService ajax path, with no calls of its own.
 */
namespace CarpaServer.Common.Proxy {
    

    public class AssetBusinessTypeSelectorServiceProxy:Carpa.Net.PageServiceProxy {
        public AssetBusinessTypeSelectorServiceProxy()
            : base("CarpaServer/CarpaServer.Common.AssetBusinessTypeSelectorService.ajax") {
        }
    }
}
