/*
 * Proxy whose body only supplies its ajax address to the base class.
 */
namespace CarpaServer.Base.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    
    
    public partial class SearchPriceBaseDataInfoServiceProxy : Carpa.Net.PageServiceProxy {
        
        public SearchPriceBaseDataInfoServiceProxy() : 
                base("CarpaServer/CarpaServer.Base.SearchPriceBaseDataInfoService.ajax") {
        }
    }
}
