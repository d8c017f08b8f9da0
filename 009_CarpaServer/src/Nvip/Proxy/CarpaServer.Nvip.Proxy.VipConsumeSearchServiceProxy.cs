/*
 * Binds a PageServiceProxy to the VipConsumeSearchService ajax path and adds no operations of its
 * own.
 */
using Carpa.Net;
using Carpa.Collections;
using System.Data.Common;
using Carpa;

namespace CarpaServer.Nvip.Proxy
{
    public class VipConsumeSearchServiceProxy : PageServiceProxy
    {
        public VipConsumeSearchServiceProxy( ) : base("CarpaServer/CarpaServer.Nvip.VipConsumeSearchService.ajax")
        {
        }
    }
}
