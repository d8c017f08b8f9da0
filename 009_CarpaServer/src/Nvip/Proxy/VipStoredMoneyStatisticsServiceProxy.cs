/*
 * Proxy bound to the Nvip VipStoredMoneyStatisticsService path. Only its constructor is declared.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Nvip.Proxy
{
    public class VipStoredMoneyStatisticsServiceProxy : Carpa.Net.PageServiceProxy
    {
        public VipStoredMoneyStatisticsServiceProxy() : base("CarpaServer/CarpaServer.Nvip.VipStoredMoneyStatisticsService.ajax") { }


	}
}
