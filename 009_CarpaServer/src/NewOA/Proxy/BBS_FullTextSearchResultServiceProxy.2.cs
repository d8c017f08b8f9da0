/*
 * Declares a proxy with no calls of its own; its constructor only hands one fixed .ajax service
 * path to the base class.
 */
namespace CarpaServer.NewOA.Proxy {
    using Carpa.Net;
    
    
    public class BBS_FullTextSearchResultServiceProxy : Carpa.Net.PageServiceProxy {
        
        public BBS_FullTextSearchResultServiceProxy() : 
                base("CarpaServer/CarpaServer.NewOA.BBS_FullTextSearchResultService.ajax") {
        }
    }
}
