/*
 * Binds a PageServiceProxy to the SelectErrDesService ajax path and adds no operations.
 */
using Carpa.Net;
using Carpa.Collections;
using System.Data.Common;
using Carpa;

namespace CarpaServer.Vch.Proxy
{
    public class SelectErrDesServiceProxy : PageServiceProxy
    {
        public SelectErrDesServiceProxy( ) : base("CarpaServer/CarpaServer.Vch.SelectErrDesService.ajax")
        {
        }
    }
}
