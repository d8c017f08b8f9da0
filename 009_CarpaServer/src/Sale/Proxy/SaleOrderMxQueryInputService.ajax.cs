/*
 * Ties a page service proxy to its server path; it adds no calls of its own.
 */
namespace CarpaServer.Sale.Proxy
{
    public class SaleOrderMxQueryInputServiceProxy : Carpa.Net.PageServiceProxy
    {
        public SaleOrderMxQueryInputServiceProxy() : base("CarpaServer/CarpaServer.Sale.SaleOrderMxQueryInputService.ajax") { }
    }
}
