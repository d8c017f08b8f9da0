/*
 * Binds PageServiceProxy to the Stock MultiStockStatusLineService path and declares no operations,
 * so anything beyond construction comes from the base class.
 */
namespace CarpaServer.Stock.Proxy{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Carpa.Collections;
    using Carpa.Net;

    public class MultiStockStatusLineServiceProxy : PageServiceProxy {
        
        public MultiStockStatusLineServiceProxy() : 
                base("CarpaServer/CarpaServer.Stock.MultiStockStatusLineService.ajax") {
        }
    }
}
