/*
 * Unlike the page proxies, this class derives from OAUtilsClientServiceProxy and only supplies its
 * service path.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.NewOA.Proxy 
{
    public class OAUtilsProxy : OAUtilsClientServiceProxy 
    {

        public OAUtilsProxy()
            : base("CarpaServer/CarpaServer.NewOA.OAUtils.ajax")
        {
        }
    }

}
