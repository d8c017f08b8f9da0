/*
 * Points the inherited PageServiceProxy at the Invoice NonInvoicedQueryDetailService path and
 * declares no calls of its own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Invoice.Proxy {
  /// <summary>
  /// 未开票销售单
  /// </summary>
  [IgnoreServiceProxy]
  public class NonInvoicedQueryDetailServiceProxy : PageServiceProxy {
    public NonInvoicedQueryDetailServiceProxy() : base("CarpaServer/CarpaServer.Invoice.NonInvoicedQueryDetailService.ajax") { }
  }
}
