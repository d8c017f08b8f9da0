/*
 * Client proxy adding no calls, bound through its constructor to the EtypeSaleInputService ajax
 * path.
 */
namespace CarpaServer.QP.Stat.Proxy{
    using Carpa.Collections;
    using Carpa.Net;

    public class EtypeSaleInputServiceProxy : PageServiceProxy
    {

        public EtypeSaleInputServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Stat.EtypeSaleInputService.ajax")
        {
        }
    }
}
