/*
 * Binds PageServiceProxy to the BBS_ToptenService ajax path and declares no remote calls.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.NewOA.Proxy
{
    public class BBS_ToptenServiceProxy : PageServiceProxy
    {
        public BBS_ToptenServiceProxy()
            : base("CarpaServer/CarpaServer.NewOA.BBS_ToptenService.ajax")
        {
        }
    }
}
