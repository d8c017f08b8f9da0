/*
 * Binds an OAUtilsClientServiceProxy to the NewOA BBS_ColArchitectureService ajax path and adds no
 * calls here.
 */
using Carpa;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.NewOA.Proxy
{
    public class BBS_ColArchitectureServiceProxy : OAUtilsClientServiceProxy
    {
        public BBS_ColArchitectureServiceProxy()
            : base("CarpaServer/CarpaServer.NewOA.BBS_ColArchitectureService.ajax")
        {
        }

    }
}
