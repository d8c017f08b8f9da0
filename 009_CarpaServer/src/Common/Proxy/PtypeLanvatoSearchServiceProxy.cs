/*
 * Binds a page proxy to the PtypeLanvatoSearchService ajax path and adds no calls of its own.
 */
using System.Windows;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Common.Proxy {
    public class PtypeLanvatoSearchServiceProxy : PageServiceProxy {
        public PtypeLanvatoSearchServiceProxy()
            : base("CarpaServer/CarpaServer.Common.PtypeLanvatoSearchService.ajax") { }
    }
}
