/*
 * Client proxy with no methods of its own, bound to the StartOkGuide11Service .ajax path through
 * its base.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Service.Proxy
{
    public class StartOkGuide11ServiceProxy : PageServiceProxy
    {
        public StartOkGuide11ServiceProxy()
            : base("CarpaServer/CarpaServer.Service.StartOkGuide11Service.ajax")
        {
        }
    }
}
