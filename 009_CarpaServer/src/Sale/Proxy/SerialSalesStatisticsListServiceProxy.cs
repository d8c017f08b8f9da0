namespace CarpaServer.Sale.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    
    
    public partial class SerialSalesStatisticsListServiceProxy : Carpa.Net.PageServiceProxy {
        
        /// <summary>
        /// Proxy for one argument-free remote call, offered with a success handler or without one.
        /// Both send an empty HashObject through the non-generic Invoke.
        /// </summary>
        public SerialSalesStatisticsListServiceProxy() : 
                base("CarpaServer/CarpaServer.Sale.SerialSalesStatisticsListService.ajax") {
        }
        
        public void ReCalSerialDetailID(WebServiceSucceedEventHandler onSuccess) {
            base.Invoke("ReCalSerialDetailID", new HashObject(), onSuccess, null);
        }
        
        public void ReCalSerialDetailID() {
            // Same request as above, but with no handler; nothing is returned.
            base.Invoke("ReCalSerialDetailID", new HashObject());
        }
    }
}
