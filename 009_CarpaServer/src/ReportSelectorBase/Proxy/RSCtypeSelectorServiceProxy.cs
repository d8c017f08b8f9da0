namespace CarpaServer.ReportSelectorBase.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    
    
    public partial class RSCtypeSelectorServiceProxy : Carpa.Net.PageServiceProxy {
        
        /// <summary>
        /// Binds this service to its endpoint path, though this part declares no operations.
        /// </summary>
        public RSCtypeSelectorServiceProxy() : 
                base("CarpaServer/CarpaServer.ReportSelectorBase.RSCtypeSelectorService.ajax") {
        }
    }
}
