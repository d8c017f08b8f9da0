/*
 * Client proxy adding no calls, bound to the LoseOverFlowSearchDetailService ajax path through
 * PageServiceProxy.
 */
namespace CarpaServer.Stock.Proxy{
    using Carpa.Collections;
    using Carpa.Net;

    public class LoseOverFlowSearchDetailServiceProxy : PageServiceProxy
    {

        public LoseOverFlowSearchDetailServiceProxy()
            : base("CarpaServer/CarpaServer.Stock.LoseOverFlowSearchDetailService.ajax")
        {
        }
    }
}
