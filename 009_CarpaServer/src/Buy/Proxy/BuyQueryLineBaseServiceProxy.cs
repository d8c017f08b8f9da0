/*
 * Client proxy bound to the BuyQueryLineBaseService ajax path; it declares no operations of its
 * own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Buy.Proxy
{
    public class BuyQueryLineBaseServiceProxy : PageServiceProxy
    {
        public BuyQueryLineBaseServiceProxy() : base("CarpaServer/CarpaServer.Buy.BuyQueryLineBaseService.ajax")
        {
        }
    }
}
