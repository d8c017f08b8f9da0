using Carpa.Net;

namespace CarpaServer.AC.Proxy
{
    /// <summary>
    /// The page service of the client's Ac_VoucherCommonlyBill page.
    /// </summary>
    public class Ac_VoucherCommonlyBillServiceProxy : PageServiceProxy
    {
        public Ac_VoucherCommonlyBillServiceProxy()
            : base("CarpaServer/CarpaServer.AC.Ac_VoucherCommonlyBillService.ajax")
        {
        }
    }
}
