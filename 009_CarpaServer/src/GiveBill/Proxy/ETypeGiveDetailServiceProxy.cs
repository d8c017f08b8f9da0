/*
 * Client proxy bound to the ETypeGiveDetailService ajax path; it declares no operations of its
 * own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.GiveBill.Proxy
{
    public class ETypeGiveDetailServiceProxy : PageServiceProxy
    {
        public ETypeGiveDetailServiceProxy() : base("CarpaServer/CarpaServer.GiveBill.ETypeGiveDetailService.ajax")
        {
        }
    }
}
