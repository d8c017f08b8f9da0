/*
 * Binds a page proxy to the OMAccountBookSelectorService ajax path and adds no calls of its own.
 */
using System.Windows;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy {
    public class OMAccountBookSelectorServiceProxy : PageServiceProxy {
        public OMAccountBookSelectorServiceProxy()
            : base("CarpaServer/CarpaServer.Base.OMAccountBookSelectorService.ajax") { }
    }
}
