/*
 * Routes this PageServiceProxy to the Service YearEndModeService ajax path without declaring any
 * service calls.
 */
using Carpa;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Service.Proxy
{
    public class YearEndModeServiceProxy : PageServiceProxy { 
        public YearEndModeServiceProxy()
            : base("CarpaServer/CarpaServer.Service.YearEndModeService.ajax")
        {
        }

    }
}
