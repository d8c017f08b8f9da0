/*
 * Binds a PageServiceProxy to the PTypeBzqCxService ajax path and adds no operations.
 */
using Carpa.Net;
using Carpa.Collections;
using System.Data.Common;
using Carpa;

namespace CarpaServer.Stock.Proxy
{
    public class PTypeBzqCxServiceProxy : PageServiceProxy
    {
        public PTypeBzqCxServiceProxy( ) : base("CarpaServer/CarpaServer.Stock.PTypeBzqCxService.ajax")
        {
        }
    }
}
