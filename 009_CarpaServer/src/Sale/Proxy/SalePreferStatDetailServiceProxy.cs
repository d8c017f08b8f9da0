/*
 * Points a PageServiceProxy at the fixed ajax path of SalePreferStatDetailService, adding no other
 * members.
 */
using Carpa.Net;

namespace CarpaServer.Sale.Proxy
{
    public class SalePreferStatDetailServiceProxy : PageServiceProxy
    {
        public SalePreferStatDetailServiceProxy()
            : base("CarpaServer/CarpaServer.Sale.SalePreferStatDetailService.ajax")
        {
        }
    }
}
