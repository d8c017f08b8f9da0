/*
 * Client proxy adding no calls beyond PageServiceProxy; its only job is to supply the
 * Js_SaleListReportBASEService ajax path to the base constructor.
 */
namespace CarpaServer.Account.Proxy{
    using Carpa.Collections;
    using Carpa.Net;


    public class Js_SaleListReportBASEServiceProxy : PageServiceProxy
    {

        public Js_SaleListReportBASEServiceProxy()
            : base("CarpaServer/CarpaServer.Account.Js_SaleListReportBASEService.ajax")
        {
        }
    }
}
