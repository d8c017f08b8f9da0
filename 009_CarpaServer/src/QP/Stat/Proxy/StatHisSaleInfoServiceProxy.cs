/*
 * Binds a PageServiceProxy subclass to the StatHisSaleInfoService path, declaring no calls of its
 * own.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.QP.Stat.Proxy
{
    public class StatHisSaleInfoServiceProxy : PageServiceProxy
    {
        public StatHisSaleInfoServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Stat.StatHisSaleInfoService.ajax")
        {
        }
    }
}
