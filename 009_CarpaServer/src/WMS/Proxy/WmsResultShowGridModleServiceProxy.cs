/*
 * Declares one proxy with no calls of its own; it only sets its WMS service path.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.WMS.Proxy
{
    public class WmsResultShowGridModleServiceProxy : Carpa.Net.PageServiceProxy
    {
        public WmsResultShowGridModleServiceProxy() : base("CarpaServer/CarpaServer.WMS.WmsResultShowGridModleService.ajax") { }
    }
}
