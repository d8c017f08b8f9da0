/*
 * Binds a PageServiceProxy to the DepartmentHkDetailService ajax path and adds no operations of
 * its own.
 */
using Carpa.Net;
using Carpa.Collections;
using System.Data.Common;
using Carpa;

namespace CarpaServer.Account.Proxy
{
    public class DepartmentHkDetailServiceProxy : PageServiceProxy
    {
        public DepartmentHkDetailServiceProxy( ) : base("CarpaServer/CarpaServer.Account.DepartmentHkDetailService.ajax")
        {
        }
    }
}
