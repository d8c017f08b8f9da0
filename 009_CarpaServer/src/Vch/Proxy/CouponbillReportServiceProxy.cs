/*
 * Binds a page proxy to the Vch CouponbillReportService ajax path and adds no calls of its own.
 */
using System.Windows;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy {
    public class CouponbillReportServiceProxy : PageServiceProxy {
        public CouponbillReportServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.CouponbillReportService.ajax") { }
    }
}
