/*
 * Points a PageServiceProxy at the CarpaServer.Common.HelpDocService ajax address, adding nothing
 * else.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
    public class HelpDocServiceProxy : PageServiceProxy
    {
        public HelpDocServiceProxy() : base("CarpaServer/CarpaServer.Common.HelpDocService.ajax") { }
    }
}
