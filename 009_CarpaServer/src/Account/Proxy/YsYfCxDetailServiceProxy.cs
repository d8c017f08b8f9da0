namespace CarpaServer.Account.Proxy{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Carpa.Collections;
    using Carpa.Net;

    /// <summary>
    /// Proxy with no methods of its own; it only fixes the endpoint path for the YsYfCxDetail
    /// service.
    /// </summary>
    public class YsYfCxDetailServiceProxy : PageServiceProxy {
        
        public YsYfCxDetailServiceProxy() : 
                base("CarpaServer/CarpaServer.Account.YsYfCxDetailService.ajax") {
        }
    }
}
