/*
 * Proxy that only binds its service address; this part adds no remote methods.
 */
namespace CarpaServer.Base.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    
    
    public partial class SearchMultiItemBtypeServiceProxy : Carpa.Net.PageServiceProxy {
        
        public SearchMultiItemBtypeServiceProxy() : 
                base("CarpaServer/CarpaServer.Base.SearchMultiItemBtypeService.ajax") {
        }
    }
}
