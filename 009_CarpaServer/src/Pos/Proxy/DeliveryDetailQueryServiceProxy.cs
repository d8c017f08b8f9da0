/*
 * Declares a method-less proxy whose constructor only passes this service path to the base class.
 */
using System.Runtime.CompilerServices;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Pos.Proxy {
    public class DeliveryDetailQueryServiceProxy : PageServiceProxy  {
        public DeliveryDetailQueryServiceProxy() : base("CarpaServer/CarpaServer.Pos.DeliveryDetailQueryService.ajax") {
        }
    }
}
