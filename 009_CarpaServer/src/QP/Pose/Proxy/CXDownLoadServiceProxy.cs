/*
 * Routes this PageServiceProxy to the QP Pose CXDownLoadService ajax path without declaring any
 * service calls.
 */
using Carpa;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.QP.Pose.Proxy
{
    public class CXDownLoadServiceProxy : PageServiceProxy
    {
        public CXDownLoadServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Pose.CXDownLoadService.ajax")
        {
        }

    }
}
