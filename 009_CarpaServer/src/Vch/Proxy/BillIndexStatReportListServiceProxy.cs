/*
 * Proxy bound to the BillIndexStatReportList service path; it declares no calls of its own.
 */
namespace CarpaServer.Vch.Proxy{
  public class BillIndexStatReportListServiceProxy: Carpa.Net.PageServiceProxy{
    public BillIndexStatReportListServiceProxy()
        : base("CarpaServer/CarpaServer.Vch.BillIndexStatReportListService.ajax") {}
  }
}
