/*
 * Client proxy bound to the PTypeJsCxLineService ajax path; it declares no operations of its own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy
{
    public class PTypeJsCxLineServiceProxy : PageServiceProxy
    {
        public PTypeJsCxLineServiceProxy() : base("CarpaServer/CarpaServer.Account.PTypeJsCxLineService.ajax")
        {
        }
    }
}
