/*
 * Binds a page service proxy to the Stat StatTypeMonthWaveListBase service path and declares no
 * remote operations of its own here.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stat.Proxy
{
    /// <summary>
    /// http://localhost:8081/CarpaServer/CarpaServer.Stat.StatTypeMonthWaveListBaseService.ajax
    /// </summary>
    public class StatTypeMonthWaveListBaseServiceProxy : PageServiceProxy
    {
        public StatTypeMonthWaveListBaseServiceProxy() : base("CarpaServer/CarpaServer.Stat.StatTypeMonthWaveListBaseService.ajax") { }
        

    }
}
