/*
 * Declares a proxy with no methods of its own; its constructor only passes its service path to the
 * base class.
 */
using System.Runtime.CompilerServices;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Base.Proxy {
    public class PtypeMulInfoServiceProxy : PageServiceProxy  {
        public PtypeMulInfoServiceProxy() : base("CarpaServer/CarpaServer.Base.PtypeMulInfoService.ajax") {
        }
    }
}
