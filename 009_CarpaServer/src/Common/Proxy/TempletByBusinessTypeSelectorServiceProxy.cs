/*
 * Declares a proxy with no methods of its own; the constructor only supplies the base class with
 * its service path.
 */
using System.Runtime.CompilerServices;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Common.Proxy {
    public class TempletByBusinessTypeSelectorServiceProxy : PageServiceProxy  {
        public TempletByBusinessTypeSelectorServiceProxy() : base("CarpaServer/CarpaServer.Common.TempletByBusinessTypeSelectorService.ajax") {
        }
    }
}
