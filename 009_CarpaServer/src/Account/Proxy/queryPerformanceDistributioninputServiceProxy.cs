/*
 * Proxy bound to the queryPerformanceDistributioninput service path; it declares no calls of its
 * own.
 */
namespace CarpaServer.Account.Proxy{
  public class queryPerformanceDistributioninputServiceProxy : Carpa.Net.PageServiceProxy {
  public queryPerformanceDistributioninputServiceProxy() : base("CarpaServer/CarpaServer.Account.queryPerformanceDistributioninputService.ajax") {}
  }
}
