/*
 * Proxy binding its base class to one service path, with no calls declared.
 */
using Carpa.Collections;


namespace CarpaServer.Sale.Proxy
{
    public class SaleQtySetServiceProxy : Carpa.Net.PageServiceProxy
    {
        public SaleQtySetServiceProxy()
            : base("CarpaServer/CarpaServer.Sale.SaleQtySetService.ajax")
        {
        }
    }
}
