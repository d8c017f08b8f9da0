/*
 * Binds a page proxy to the Crm testService ajax path and adds no calls.
 */
using System.Windows;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Crm.Proxy {
    public class testServiceProxy : PageServiceProxy {
        public testServiceProxy()
            : base("CarpaServer/CarpaServer.Crm.testService.ajax") { }
    }
}
