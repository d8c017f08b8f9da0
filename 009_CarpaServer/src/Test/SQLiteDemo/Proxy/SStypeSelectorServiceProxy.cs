/*
 * Proxy that only fixes the SStypeSelectorService path and declares no methods.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Test.SQLiteDemo.Proxy
{
    public class SStypeSelectorServiceProxy : Carpa.Net.PageServiceProxy
    {
        public SStypeSelectorServiceProxy()
            : base("CarpaServer/CarpaServer.Test.SQLiteDemo.SStypeSelectorService.ajax")
        { }
    }
}
