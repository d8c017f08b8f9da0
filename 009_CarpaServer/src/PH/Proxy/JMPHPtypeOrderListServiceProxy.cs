/*
 * Binds PageServiceProxy to CarpaServer.PH.JMPHPtypeOrderListService.ajax and adds no methods of
 * its own.
 */
namespace CarpaServer.PH.Proxy {
    using Carpa.Net;
    using Carpa.Collections;
    
    
    public class JMPHPtypeOrderListServiceProxy : Carpa.Net.PageServiceProxy {
        
        public JMPHPtypeOrderListServiceProxy() : 
                base("CarpaServer/CarpaServer.PH.JMPHPtypeOrderListService.ajax") {
        }
    }
}
