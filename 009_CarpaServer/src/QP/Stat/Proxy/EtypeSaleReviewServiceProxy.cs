/*
 * PageServiceProxy subclass pointed at the EtypeSaleReviewService path; all of its calls come from
 * the base.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.QP.Stat.Proxy
{
    public class EtypeSaleReviewServiceProxy : PageServiceProxy
    {
        public EtypeSaleReviewServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Stat.EtypeSaleReviewService.ajax")
        {
        }
    }
}
