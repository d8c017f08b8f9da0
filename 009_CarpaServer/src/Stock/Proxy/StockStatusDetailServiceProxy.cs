/*
 * Proxy bound to the StockStatusDetail service path; it declares no calls of its own.
 */
namespace CarpaServer.Stock.Proxy{
  public class StockStatusDetailServiceProxy : Carpa.Net.PageServiceProxy {
  public StockStatusDetailServiceProxy() : base("CarpaServer/CarpaServer.Stock.StockStatusDetailService.ajax") {}
  }
}
