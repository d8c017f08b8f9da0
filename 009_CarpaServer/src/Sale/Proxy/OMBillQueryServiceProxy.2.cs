/*
 * Declares a method-less proxy whose constructor only passes this service path to the base.
 */
using System.Runtime.CompilerServices;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Sale.Proxy {
    public class OMBillQueryServiceProxy : PageServiceProxy  {
        public OMBillQueryServiceProxy() : base("CarpaServer/CarpaServer.Sale.OMBillQueryService.ajax") {
        }
    }
}
