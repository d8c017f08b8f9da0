/*
 * Client proxy bound to the BillDzCxService ajax path; it declares no operations of its own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy
{
    public class BillDzCxServiceProxy : PageServiceProxy
    {
        public BillDzCxServiceProxy() : base("CarpaServer/CarpaServer.Account.BillDzCxService.ajax")
        {
        }
    }
}
