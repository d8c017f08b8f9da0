/*
 * Binds a PageServiceProxy to the Test SQLiteDemo SBtypeSelectorService ajax path and declares no
 * service calls here.
 */
using Carpa;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Test.SQLiteDemo.Proxy
{
    public class SBtypeSelectorServiceProxy : PageServiceProxy
    {
        public SBtypeSelectorServiceProxy()
            : base("CarpaServer/CarpaServer.Test.SQLiteDemo.SBtypeSelectorService.ajax")
        {
        }

    }
}
