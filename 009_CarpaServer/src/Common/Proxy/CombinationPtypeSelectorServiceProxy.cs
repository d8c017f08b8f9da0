/*
 * Declares a proxy that adds no calls; it only binds the base class to the path given in the
 * constructor.
 */
using System.Runtime.CompilerServices;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Common.Proxy {
    public class CombinationPtypeSelectorServiceProxy : PageServiceProxy  {
        public CombinationPtypeSelectorServiceProxy() : base("CarpaServer/CarpaServer.Common.CombinationPtypeSelectorService.ajax") {
        }
    }
}
