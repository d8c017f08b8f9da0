/*
 * Proxy bound to the stock goods number service path, with no methods.
 */
namespace CarpaServer.Base.Proxy
{
    public class StockGoodsNumberServiceProxy : Carpa.Net.PageServiceProxy
    {
        public StockGoodsNumberServiceProxy() : base("CarpaServer/CarpaServer.Base.StockGoodsNumberService.ajax") {}
    }
}
