/*
 * Binds a PageServiceProxy to the SelectOptionService ajax path and adds no operations of its own.
 */
using Carpa.Net;
using Carpa.Collections;
using System.Data.Common;
using Carpa;

namespace CarpaServer.Service.Proxy
{
    public class SelectOptionServiceProxy : PageServiceProxy
    {
        public SelectOptionServiceProxy( ) : base("CarpaServer/CarpaServer.Service.SelectOptionService.ajax")
        {
        }
    }
}
