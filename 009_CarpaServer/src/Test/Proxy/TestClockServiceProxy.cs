/*
 * Proxy that only fixes the TestClockService path and declares no methods.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Test.Proxy
{
    public class TestClockServiceProxy : Carpa.Net.PageServiceProxy
    {
        public TestClockServiceProxy()
            : base("CarpaServer/CarpaServer.Test.TestClockService.ajax")
        { }
    }
}
