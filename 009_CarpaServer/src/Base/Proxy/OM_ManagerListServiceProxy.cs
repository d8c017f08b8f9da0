/*
 * Proxy bound to the OM_ManagerListService path. It adds no operations beyond the base
 * PageServiceProxy.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    public class OM_ManagerListServiceProxy : Carpa.Net.PageServiceProxy
    {
        public OM_ManagerListServiceProxy() : base("CarpaServer/CarpaServer.Base.OM_ManagerListService.ajax") { }   

	}
}
