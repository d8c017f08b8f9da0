/*
 * Proxy that only supplies its service address; this part declares no calls.
 */
namespace CarpaServer.Common.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    
    
    public partial class BankCardSelectorServiceProxy : Carpa.Net.PageServiceProxy {
        
        public BankCardSelectorServiceProxy() : 
                base("CarpaServer/CarpaServer.Common.BankCardSelectorService.ajax") {
        }
    }
}
