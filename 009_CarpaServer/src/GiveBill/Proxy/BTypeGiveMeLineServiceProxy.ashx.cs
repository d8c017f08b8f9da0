/*
 * Has no methods; its constructor just passes the BTypeGiveMeLine service path to the base proxy.
 */
using Carpa.Net;

namespace CarpaServer.GiveBill.Proxy
{
    public class BTypeGiveMeLineServiceProxy : PageServiceProxy
    {
        public BTypeGiveMeLineServiceProxy()
            : base("CarpaServer/CarpaServer.GiveBill.BTypeGiveMeLineService.ajax")
        {
        }
    }
}
