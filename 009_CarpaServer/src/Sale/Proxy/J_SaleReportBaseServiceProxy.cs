/*
 * Proxy bound to the J_SaleReportBase service path; it declares no calls of its own.
 */
namespace CarpaServer.Sale.Proxy{
  public class J_SaleReportBaseServiceProxy : Carpa.Net.PageServiceProxy {
  public J_SaleReportBaseServiceProxy() : base("CarpaServer/CarpaServer.Sale.J_SaleReportBaseService.ajax") {}
  }
}
