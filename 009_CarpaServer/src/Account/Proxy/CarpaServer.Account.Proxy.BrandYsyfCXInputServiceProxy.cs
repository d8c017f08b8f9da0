/*
 * Binds a PageServiceProxy to the BrandYsyfCXInputService ajax path and adds no operations of its
 * own.
 */
using Carpa.Net;
using Carpa.Collections;
using System.Data.Common;
using Carpa;

namespace CarpaServer.Account.Proxy
{
    public class BrandYsyfCXInputServiceProxy : PageServiceProxy
    {
        public BrandYsyfCXInputServiceProxy( ) : base("CarpaServer/CarpaServer.Account.BrandYsyfCXInputService.ajax")
        {
        }
    }
}
