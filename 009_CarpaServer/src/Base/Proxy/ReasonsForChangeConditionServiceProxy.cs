/*
 * Proxy holding only its ajax service address; this part declares no calls beyond what
 * PageServiceProxy provides.
 */
namespace CarpaServer.Base.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    
    
    public partial class ReasonsForChangeConditionServiceProxy : Carpa.Net.PageServiceProxy {
        
        public ReasonsForChangeConditionServiceProxy() : 
                base("CarpaServer/CarpaServer.Base.ReasonsForChangeConditionService.ajax") {
        }
    }
}
