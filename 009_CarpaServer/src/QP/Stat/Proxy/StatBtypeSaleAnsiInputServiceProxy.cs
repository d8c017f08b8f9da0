/*
 * Declares two proxies without calls. Each only supplies a path formed from CarpaServer/, the
 * namespace minus .Proxy, the class name minus Proxy, and .ajax.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.QP.Stat.Proxy
{
    public class StatBtypeSaleAnsiInputServiceProxy: Carpa.Net.PageServiceProxy{
        public StatBtypeSaleAnsiInputServiceProxy():base("CarpaServer/CarpaServer.QP.Stat.StatBtypeSaleAnsiInputService.ajax"){}
    }

    public class EtypeSaleReviewServiceProxy: Carpa.Net.PageServiceProxy{
        public EtypeSaleReviewServiceProxy():base("CarpaServer/CarpaServer.QP.Stat.EtypeSaleReviewService.ajax"){}
    }
}
