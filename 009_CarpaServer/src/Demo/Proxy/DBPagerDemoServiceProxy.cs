/*
 * Points a PageServiceProxy at the CarpaServer.Demo.DBPagerDemoService ajax address, adding no
 * calls.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Demo.Proxy
{
    public class DBPagerDemoServiceProxy:PageServiceProxy
    {
        public DBPagerDemoServiceProxy() : base("CarpaServer/CarpaServer.Demo.DBPagerDemoService.ajax") { }
    }
}
