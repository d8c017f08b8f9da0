/*
 * Constructor-only proxy for the CarpaServer.PH.JMPHPtypeOrderService.ajax address. It declares no
 * remote calls.
 */
namespace CarpaServer.PH.Proxy {
    using Carpa.Net;
    using Carpa.Collections;
    
    
    public class JMPHPtypeOrderServiceProxy : Carpa.Net.PageServiceProxy {
        
        public JMPHPtypeOrderServiceProxy() : 
                base("CarpaServer/CarpaServer.PH.JMPHPtypeOrderService.ajax") {
        }
    }
}
