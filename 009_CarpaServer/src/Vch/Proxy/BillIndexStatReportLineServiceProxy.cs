/*
 * Binds PageServiceProxy to the Vch BillIndexStatReportLineService path and declares no
 * operations, so anything beyond construction comes from the base class.
 */
namespace CarpaServer.Vch.Proxy{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Carpa.Collections;
    using Carpa.Net;

    public class BillIndexStatReportLineServiceProxy : PageServiceProxy {
        
        public BillIndexStatReportLineServiceProxy() : 
                base("CarpaServer/CarpaServer.Vch.BillIndexStatReportLineService.ajax") {
        }
    }
}
