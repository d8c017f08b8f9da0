namespace CarpaServer.QP.Pose.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    
    
    public partial class PosSalerSaleInputServiceProxy : Carpa.Net.PageServiceProxy {
        
        /// <summary>
        /// Proxy that only supplies its service address; this part declares no calls.
        /// </summary>
        public PosSalerSaleInputServiceProxy() : 
                base("CarpaServer/CarpaServer.QP.Pose.PosSalerSaleInputService.ajax") {
        }
    }
}
