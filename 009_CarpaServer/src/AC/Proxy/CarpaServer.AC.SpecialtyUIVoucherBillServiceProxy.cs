/*
 * A proxy with only a constructor, which binds it to the SpecialtyUIVoucherBillService ajax path;
 * it declares no calls of its own.
 */
using Carpa.Collections;

using Carpa.Net;

namespace CarpaServer.AC.Proxy
{
    /// <summary>
    /// 页面类:CarpaServer.AC.SpecialtyUIVoucherBillServicePage
    /// </summary>
    public class SpecialtyUIVoucherBillServiceProxy : PageServiceProxy
    {
        public SpecialtyUIVoucherBillServiceProxy() : base("CarpaServer/CarpaServer.AC.SpecialtyUIVoucherBillService.ajax")
        {
        }
    }
}
