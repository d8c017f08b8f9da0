/*
 * Proxy bound to the MultiStockPc service path; it declares no calls of its own.
 */
namespace CarpaServer.Stock.Proxy{
  public class MultiStockPcServiceProxy : Carpa.Net.PageServiceProxy {
  public MultiStockPcServiceProxy() : base("CarpaServer/CarpaServer.Stock.MultiStockPcService.ajax") {}
  }
}
