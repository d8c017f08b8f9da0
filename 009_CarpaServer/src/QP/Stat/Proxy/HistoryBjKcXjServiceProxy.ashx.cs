/*
 * Declares nothing beyond the constructor, which sets the HistoryBjKcXj service path.
 */
using Carpa.Net;

namespace CarpaServer.QP.Stat.Proxy
{
    public class HistoryBjKcXjServiceProxy : PageServiceProxy
    {
        public HistoryBjKcXjServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Stat.HistoryBjKcXjService.ajax")
        {
        }
    }
}
