/*
 * Proxy bound to the StockAlermPlSet service path; it declares no calls of its own.
 */
namespace CarpaServer.Stock.Proxy{
  public class StockAlermPlSetServiceProxy: Carpa.Net.PageServiceProxy{
  public StockAlermPlSetServiceProxy() : base("CarpaServer/CarpaServer.Stock.StockAlermPlSetService.ajax") {}
  }
}
