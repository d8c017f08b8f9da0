/*
 * Binds its selector service path in the base constructor and declares no calls of its own.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Test.SQLiteDemo.Proxy
{
    public class SKtypeSelectorServiceProxy : PageServiceProxy
    {
        public SKtypeSelectorServiceProxy() : base("CarpaServer/CarpaServer.Test.SQLiteDemo.SKtypeSelectorService.ajax") { }     

    }
}
