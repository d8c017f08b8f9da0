/*
 * Proxy with no calls of its own; it only binds PageServiceProxy to the
 * AcGoodsBillVoucherBillListService ajax path.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.AC.Proxy
{
    public class AcGoodsBillVoucherBillListServiceProxy : PageServiceProxy
    {
        public AcGoodsBillVoucherBillListServiceProxy() : base("CarpaServer/CarpaServer.AC.AcGoodsBillVoucherBillListService.ajax")
        {
        }
    }
}
