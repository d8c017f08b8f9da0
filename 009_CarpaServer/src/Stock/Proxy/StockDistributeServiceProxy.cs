/*
 * Proxy bound to the StockDistribute service path; it declares no calls of its own.
 */
namespace CarpaServer.Stock.Proxy{
  public class StockDistributeServiceProxy : Carpa.Net.PageServiceProxy {
  public StockDistributeServiceProxy() : base("CarpaServer/CarpaServer.Stock.StockDistributeService.ajax") {}
  }
}
