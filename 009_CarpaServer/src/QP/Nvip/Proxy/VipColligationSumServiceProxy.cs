/*
 * Client proxy with no calls of its own, bound to the VipColligationSumService ajax path.
 */
namespace CarpaServer.QP.Nvip.Proxy{
    using Carpa.Collections;
    using Carpa.Net;


    public class VipColligationSumServiceProxy : PageServiceProxy
    {

        public VipColligationSumServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Nvip.VipColligationSumService.ajax")
        {
        }
    }
}
