/*
 * Binds the base page proxy to a single service path; no extra calls are declared here.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stat.Proxy
{
    public class StatTypeDraftListBaseServiceProxy : PageServiceProxy
    {


        public StatTypeDraftListBaseServiceProxy()
            : base("CarpaServer/CarpaServer.Stat.StatTypeDraftListBaseService.ajax")
        {

        }

    }
}
