/*
 * Sets the .ajax service address for the base page proxy; no methods are declared.
 */
using Carpa.Net;

namespace CarpaServer.PH.Proxy
{
    public class JMPHPtypeOrderDetailServiceProxy : PageServiceProxy
    {
        public JMPHPtypeOrderDetailServiceProxy()
            : base("CarpaServer/CarpaServer.PH.JMPHPtypeOrderDetailService.ajax")
        {
        }
    }
}
