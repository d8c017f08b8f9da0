/*
 * Proxy for the stype search service, holding only its .ajax path and declaring no calls.
 */
namespace CarpaServer.Common.Proxy {
    
    
    /// <summary>
    /// 仓库选项数据接口
    /// </summary>
    public class SearchStypeServiceProxy : Carpa.Net.PageServiceProxy {
        
        public SearchStypeServiceProxy() : 
                base("CarpaServer/CarpaServer.Common.SearchStypeService.ajax") {
        }
    }
}
