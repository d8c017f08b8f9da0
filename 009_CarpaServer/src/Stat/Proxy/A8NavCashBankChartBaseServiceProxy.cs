/*
 * Binds a proxy to the remote A8NavCashBankChartBaseService .ajax address and declares no
 * operations of its own.
 */
using System.Web;

using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stat.Proxy
{
    using CarpaServer;

    public class A8NavCashBankChartBaseServiceProxy : PageServiceProxy
    {
        public A8NavCashBankChartBaseServiceProxy()
            : base("CarpaServer/CarpaServer.Stat.A8NavCashBankChartBaseService.ajax")
        {
        }
    }
}
