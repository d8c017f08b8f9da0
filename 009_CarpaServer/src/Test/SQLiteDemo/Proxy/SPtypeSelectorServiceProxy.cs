/*
 * Client proxy bound to the SPtypeSelectorService ajax path, adding no calls beyond
 * PageServiceProxy.
 */
using Carpa.Collections;
using Carpa.Net;


namespace CarpaServer.Test.SQLiteDemo.Proxy
{
    public class SPtypeSelectorServiceProxy : PageServiceProxy
    {
        public SPtypeSelectorServiceProxy() : base("CarpaServer/CarpaServer.Test.SQLiteDemo.SPtypeSelectorService.ajax") { }

    }
}
