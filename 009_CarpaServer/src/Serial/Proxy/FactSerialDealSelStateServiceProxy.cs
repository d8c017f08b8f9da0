/*
 * Declares a proxy that adds no calls; its constructor only gives the base class its service path.
 */
using System.Runtime.CompilerServices;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Serial.Proxy {
    public class FactSerialDealSelStateServiceProxy : PageServiceProxy  {
        public FactSerialDealSelStateServiceProxy() : base("CarpaServer/CarpaServer.Serial.FactSerialDealSelStateService.ajax") {
        }
    }
}
