/*
 * Declares a proxy with no methods of its own; the constructor only hands the base class its
 * service path.
 */
using System.Runtime.CompilerServices;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.ReportSelectorBase.Proxy {
    public class BeyondYearCurrencyServiceProxy : PageServiceProxy  {
        public BeyondYearCurrencyServiceProxy() : base("CarpaServer/CarpaServer.ReportSelectorBase.BeyondYearCurrencyService.ajax") {
        }
    }
}
