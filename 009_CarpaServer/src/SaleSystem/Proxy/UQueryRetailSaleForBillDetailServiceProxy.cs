/*
 * Points the inherited PageServiceProxy at the SaleSystem UQueryRetailSaleForBillDetailService
 * address string without declaring any calls.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.SaleSystem.Proxy
{
    public class UQueryRetailSaleForBillDetailServiceProxy : PageServiceProxy
    {
        public UQueryRetailSaleForBillDetailServiceProxy()
            : base("CarpaServer/CarpaServer.SaleSystem.UQueryRetailSaleForBillDetailService.ajax")
        {
        }
    }
}
